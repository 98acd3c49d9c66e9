using System;
using System.Runtime.InteropServices;

namespace AxLoaderNet
{
    /// <summary>
    /// The part of the provider that binds its add_/remove_ methods to the interface's events,
    /// and Finalize, which Dispose calls: it detaches every sink still advised and releases the
    /// connection point.
    /// </summary>
    internal sealed partial class _IAxLoaderEvents_EventProvider
    {
        event _IAxLoaderEvents_stateChangedEventHandler _IAxLoaderEvents_Event.stateChanged
        {
            add { add_stateChanged(value); }
            remove { remove_stateChanged(value); }
        }

        event _IAxLoaderEvents_progressUpdateEventHandler _IAxLoaderEvents_Event.progressUpdate
        {
            add { add_progressUpdate(value); }
            remove { remove_progressUpdate(value); }
        }

        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IAxLoaderEvents_SinkHelper sink in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
