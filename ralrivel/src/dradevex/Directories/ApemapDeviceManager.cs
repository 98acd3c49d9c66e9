using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace dradevex.Directories
{
    /// <summary>
    /// Keeps the list of connected phones up to date: a background thread searches the drives and
    /// devices again and again and reports every change. The first search is reported as
    /// StillTrying before it starts and as Ready when done.
    /// </summary>
    public class ApemapDeviceManager : IApemapDeviceManager
    {
        private readonly object mLock = new object();
        private readonly TimeSpan mInterval = TimeSpan.FromSeconds(3);
        private List<IApemapDevice> mDevices = new List<IApemapDevice>();
        private IApemapDevice mCurrent;
        private Thread mThread;
        private volatile bool mRunning;
        private readonly AutoResetEvent mWake = new AutoResetEvent(false);

        public Action<DevicChangedState, List<IApemapDevice>> DevicesChanged { get; set; }

        public void start()
        {
            if (mRunning) return;
            mRunning = true;
            mThread = new Thread(run);
            mThread.IsBackground = true;
            mThread.Name = "ApemapDeviceManager";
            mThread.Start();
        }

        public void stop()
        {
            mRunning = false;
            mWake.Set();
        }

        private void run()
        {
            fire(DevicChangedState.StillTrying, getDevices());
            bool first = true;
            while (mRunning)
            {
                List<IApemapDevice> found = ApemapDriveManagement.getApemapDirectories(ApemapDriveManagement.SearchMode.eNavbr).ToList();
                bool changed;
                lock (mLock)
                {
                    changed = !found.SequenceEqual(mDevices);
                    if (changed)
                    {
                        mDevices = found;
                        if (mCurrent != null && !found.Contains(mCurrent)) mCurrent = null;
                    }
                }
                if (changed || first) fire(DevicChangedState.Ready, getDevices());
                first = false;
                mWake.WaitOne(mInterval);
            }
        }

        private void fire(DevicChangedState state, List<IApemapDevice> devices)
        {
            Action<DevicChangedState, List<IApemapDevice>> handler = DevicesChanged;
            if (handler == null) return;
            try
            {
                handler(state, devices);
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("DevicesChanged " + ex);
            }
        }

        /// <summary>
        /// The device the user works with; when it goes away it is unset again.
        /// </summary>
        public void setCurrentDevice(IApemapDevice dev)
        {
            lock (mLock) mCurrent = dev;
        }

        public IApemapDevice getCurrentDevice()
        {
            lock (mLock) return mCurrent;
        }

        public List<IApemapDevice> getDevices()
        {
            lock (mLock) return new List<IApemapDevice>(mDevices);
        }
    }
}
