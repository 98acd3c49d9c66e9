/*
 * Declares a disposable store that accepts named location records one at a time.
 */
using System;

namespace dradevex
{
    public interface INamedLocationStorage : IDisposable
    {
        void addRecord(INamedLocation loc);
    }
}
