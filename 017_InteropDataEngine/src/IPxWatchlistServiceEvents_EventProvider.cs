/*
 * Connects .NET handlers for a watchlist-update event to a COM object's connection point. The
 * provider holds the COM container weakly and resolves its connection point on the first add. It
 * advises a separate sink helper for each handler and keeps each sink, with its cookie, in a list.
 * Removing a handler unadvises the first sink whose delegate equals it. Emptying the list releases
 * the connection point, so the next add reconnects.
 */
namespace Interop.DataEngine
{
    #region IPxWatchlistServiceEvents_EventProvider

    internal sealed partial class IPxWatchlistServiceEvents_EventProvider :
                    global::Interop.DataEngine.IPxWatchlistServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak reference to the container. Init reads Target, so the container must still be alive
        /// when the first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Advised sinks in add order. Null both before the first add and after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called under the add method's lock whenever no connection point is held.
        /// </summary>
        void Init()
        {   System.Runtime.InteropServices.ComTypes.IConnectionPointContainer _ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target);
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;

            // Fixed ID of the watchlist event interface to look up.
            System.Guid strDIID = new System.Guid(new byte[] { 0xA1, 0x16, 0x95, 0x0F,
                                                                    0xDE, 0x9B, 0xD5, 0x11,
                                                                    0x96, 0x0C, 0x00, 0x50,
                                                                    0xDA, 0xB7, 0x6B, 0xC5 });

            _ConnectionPointContainer.FindConnectionPoint(ref strDIID, out pICP);
           m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }


        #region WatchlistUpdateEventHandler

      public void add_WatchlistUpdate(global::Interop.DataEngine.IPxWatchlistServiceEvents_WatchlistUpdateEventHandler h)
        {
            global::Interop.DataEngine.IPxWatchlistServiceEvents_SinkHelper pSink;

            try
            {
                // Locking on the provider makes an add and a remove on different threads run one
                // after the other.
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxWatchlistServiceEvents_SinkHelper();

                int nCookie = 0;

                // Advise returns the cookie kept on the sink. If it throws, the sink is never
                // listed.
                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                pSink.m_WatchlistUpdateDelegate = h;

                // A handler added twice yields two listed sinks, and each receives the event.
                m_aEventSinkHelpers.Add(pSink);
            }
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_WatchlistUpdate(global::Interop.DataEngine.IPxWatchlistServiceEvents_WatchlistUpdateEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // Read before removal, so nCount == 1 below means the list has just become
                    // empty.
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxWatchlistServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxWatchlistServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Delegate equality compares target and method. Only the first matching
                        // sink is removed per call.
                        if (sink.m_WatchlistUpdateDelegate != null && (sink.m_WatchlistUpdateDelegate.Equals(h) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            // Example: with two sinks, removing one sees nCount 2 and keeps the
                            // connection. Removing the remaining sink sees 1 and disconnects.
                            if (nCount == 1)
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
            catch (System.Exception e)
            {
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        #endregion WatchlistUpdateEventHandler

        public IPxWatchlistServiceEvents_EventProvider(object pContainer)
        {
            // The cast fails with InvalidCastException if the object is not a connection point
            // container.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer, false);
        }

        public void Dispose()
        {
            Cleanup();
            // Finalization is suppressed only after Cleanup returns normally.
            System.GC.SuppressFinalize(this);
        }

    }

    #endregion IPxWatchlistServiceEvents_EventProvider
}
