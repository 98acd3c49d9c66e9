/*
 * Declares a disposable, resettable cursor over named locations, with provider properties.
 */
using System;

namespace dradevex
{
    public interface INamedLocationProvider : IDisposable
    {
        INamedLocation moveNext();
        void reset();
        NamedLocationProviderProperties getProperties();
    }
}
