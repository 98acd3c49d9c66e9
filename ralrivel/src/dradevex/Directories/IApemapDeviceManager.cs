/*
 * Manager contract that is started and stopped, keeps a current device and lists the devices.
 */
using System;
using System.Collections.Generic;

namespace dradevex.Directories
{
    public interface IApemapDeviceManager
    {
        void start();
        void stop();
        /// <summary>
        /// Settable callback that gets a DevicChangedState and the device list.
        /// </summary>
        Action<DevicChangedState, List<IApemapDevice>> DevicesChanged { get; set; }

        void setCurrentDevice(IApemapDevice dev);
        IApemapDevice getCurrentDevice();
        List<IApemapDevice> getDevices();
    }
    public enum DevicChangedState
    {
        Ready,
        StillTrying,
    }
}
