/*
 * Bridges COM connection-point events to .NET delegates for two source interfaces, one class per
 * interface. Each provider wraps the host object's IConnectionPointContainer and looks up its
 * connection point lazily, on the first handler added. Every add creates its own sink helper,
 * advises it separately and keeps its cookie in a shared list. Removing a handler unadvises its
 * sink, and removing the last sink releases the connection point so the next add starts again from
 * Init. All add and remove calls lock on the provider instance, so they are serialized against
 * each other.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Collections;
namespace AxLoaderNet
{
    internal sealed partial class _IAxLoaderPasswordEvents_EventProvider : _IAxLoaderPasswordEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used only by Init to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler. It is null before the first add and again after
        /// the last sink is removed, so remove treats null as having nothing to unadvise.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means no connection point is held yet; add methods test this field to decide
        /// whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for this event interface's id and starts a fresh, empty
        /// sink list, replacing any earlier list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            Guid tempGUID = new Guid(new byte[] {0x0b, 0xde, 0x88, 0x47, 0x52, 0x35, 0xea, 0x49, 0xac, 0x8c, 0x23, 0x3d, 0xa5, 0x25, 0x23, 0xb9});
            // The Guid must be passed by ref to match the COM signature, so it is first copied
            // into a local variable.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGUID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The cast throws if host does not implement IConnectionPointContainer. Nothing is looked
        /// up yet, so a provider with no handlers never touches the connection point.
        /// </summary>
        public _IAxLoaderPasswordEvents_EventProvider(object host)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)host;
        }
        /// <summary>
        /// Adding the same handler twice creates two sinks and two advise cookies, so the handler
        /// is then called twice per event.
        /// </summary>
        public void add_onEnter(_IAxLoaderPasswordEvents_onEnterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _IAxLoaderPasswordEvents_SinkHelper newSink = new _IAxLoaderPasswordEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the sink is stored, so if it throws, the list does not gain a
                // sink that was never advised.
                m_ConnectionPoint.Advise(newSink, out cookie);
                // The cookie is kept on the sink because Unadvise needs it later to detach exactly
                // this subscription.
                newSink.m_dwCookie = cookie;
                newSink.m_onEnterDelegate = handler;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Only the first sink whose delegate equals handler is removed, so each call undoes one
        /// matching add. A handler that was never added, or any call before the first add, changes
        /// nothing.
        /// </summary>
        public void remove_onEnter(_IAxLoaderPasswordEvents_onEnterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int itemCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < itemCount; index++)
                    {
                        _IAxLoaderPasswordEvents_SinkHelper helper = (_IAxLoaderPasswordEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (helper.m_onEnterDelegate != null && helper.m_onEnterDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // itemCount was read before RemoveAt, so 1 means the list is now
                            // empty. The connection point is then released and both fields are
                            // cleared, so the next add calls Init again.
                            if (itemCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving the loop right after RemoveAt keeps the index from running
                            // past the shortened list.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Runs the finalization logic at once, then stops the garbage collector from running it a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class _IAxLoaderEvents_EventProvider : _IAxLoaderEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Serves the same role as in the password-events provider, but here two event kinds share
        /// one container, one connection point and one sink list.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same lazy lookup as the other provider, but for the id of this event interface.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            Guid tempGUID = new Guid(new byte[] {0x06, 0xde, 0x88, 0x47, 0x52, 0x35, 0xea, 0x49, 0xac, 0x8c, 0x23, 0x3d, 0xa5, 0x25, 0x23, 0xb9});
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGUID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _IAxLoaderEvents_EventProvider(object host)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)host;
        }
        /// <summary>
        /// The sink stores only the stateChanged delegate, so one sink never carries both event
        /// kinds.
        /// </summary>
        public void add_stateChanged(_IAxLoaderEvents_stateChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _IAxLoaderEvents_SinkHelper newSink = new _IAxLoaderEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_stateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

        }

        public void remove_stateChanged(_IAxLoaderEvents_stateChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int itemCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < itemCount; index++)
                    {
                        _IAxLoaderEvents_SinkHelper helper = (_IAxLoaderEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // The null check skips sinks made by add_progressUpdate, which have no
                        // stateChanged delegate.
                        if (helper.m_stateChangedDelegate != null && helper.m_stateChangedDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count covers sinks of both event kinds. For example, with one
                            // stateChanged sink and one progressUpdate sink, itemCount is 2, so
                            // removing the stateChanged handler keeps the connection point for the
                            // remaining sink.
                            if (itemCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

        }
        /// <summary>
        /// Mirrors add_stateChanged but fills only the progressUpdate delegate on a new sink of its
        /// own, with its own cookie.
        /// </summary>
        public void add_progressUpdate(_IAxLoaderEvents_progressUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _IAxLoaderEvents_SinkHelper newSink = new _IAxLoaderEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_progressUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

        }

        public void remove_progressUpdate(_IAxLoaderEvents_progressUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int itemCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < itemCount; index++)
                    {
                        _IAxLoaderEvents_SinkHelper helper = (_IAxLoaderEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Sinks made for stateChanged have a null progressUpdate delegate and are
                        // skipped here.
                        if (helper.m_progressUpdateDelegate != null && helper.m_progressUpdateDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (itemCount == 1)
                            {
                                // This runs only when the removed sink was the last of either
                                // kind.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Same dispose pattern as the password-events provider: finalization logic runs now and
        /// the later finalizer call is suppressed.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
