/*
 * Declares a disposable store that takes keyed byte records and content identification.
 */
using System;

namespace dradevex
{
    public interface IBptreeStorage : IDisposable
    {
        void addRecord(string key, byte[] data);

        void setContentInfo(string contentid, int remoteKeynr);
    }
}
