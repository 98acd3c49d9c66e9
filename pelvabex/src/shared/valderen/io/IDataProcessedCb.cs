namespace shared.valderen.io {
    /// <summary>
    /// Progress callback for long data operations; the return value decides whether the work goes
    /// on.
    /// </summary>
    public interface IDataProcessedCb {

        /** return true to continue , false interrupts the process ! */
        bool onDataProcessed(long bytesProcessed, long totalNumberOfBytes);
    }
}
