namespace shared.valderen.io
{
    /// <summary>
    /// Progress details beyond the percentage: bytes done and expected, the transfer speed, and
    /// whether the job is over.
    /// </summary>
    public class AdditionalProgressData : java.lang.ObjectJava
    {
        public long mBytesProcessed;
        public long mBytesTotal;
        public long mBytesPerSecond;
        public bool mFinished;

        public AdditionalProgressData(long bytesProcessed, long bytesTotal, long bytesPerSecond, bool finished)
        {
            mBytesProcessed = bytesProcessed;
            mBytesTotal = bytesTotal;
            mBytesPerSecond = bytesPerSecond;
            mFinished = finished;
        }

        /// <summary>
        /// "3.5 MB / 10.0 MB", or only the bytes done while the total is unknown (0 or less).
        /// </summary>
        public virtual string getProgressFormated()
        {
            if (mBytesTotal <= 0)
                return formatBytes(mBytesProcessed);
            return formatBytes(mBytesProcessed) + " / " + formatBytes(mBytesTotal);
        }

        public virtual string getDownloadSpeedFormated()
        {
            return formatBytes(mBytesPerSecond) + "/s";
        }

        public static string formatBytes(long bytes)
        {
            if (bytes < 1024)
                return bytes + " B";
            if (bytes < 1024 * 1024)
                return (bytes / 1024.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " KB";
            return (bytes / (1024.0 * 1024.0)).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " MB";
        }
    }
}
