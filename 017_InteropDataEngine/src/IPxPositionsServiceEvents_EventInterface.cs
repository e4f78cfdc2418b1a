/*
 * Connects .NET handlers to a COM object's positions event interface, which carries a table-update
 * event and an update-failed event. One sink helper type implements both callbacks and forwards
 * each to its own delegate field. The event provider finds the connection point the first time any
 * handler is added. It advises a new sink for each handler and keeps the sinks of both events in
 * one shared list. Removing a handler unadvises only the matching sink. The connection point is
 * released once that shared list empties, whichever event its last sink served.
 */
namespace Interop.DataEngine
{
    #region VB6-style Event Support

    #region IPxPositionsServiceEvents_SinkHelper

    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class IPxPositionsServiceEvents_SinkHelper : global::Interop.DataEngine.IPxPositionsServiceEvents
    {
        /// <summary>
        /// Set only by add_PositionsTableUpdate. A sink created for the failed event leaves this
        /// null and ignores update callbacks.
        /// </summary>
        public global::Interop.DataEngine.IPxPositionsServiceEvents_PositionsTableUpdateEventHandler m_PositionsTableUpdateDelegate;
        /// <summary>
        /// Set only by add_PositionsTableUpdateFailed, and null on sinks made for the update event.
        /// </summary>
        public global::Interop.DataEngine.IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler m_PositionsTableUpdateFailedDelegate;

        /// <summary>
        /// Cookie stored by the provider after Advise. Unadvise needs it to detach this particular
        /// sink.
        /// </summary>
        public int m_dwCookie = 0;		
        public void PositionsTableUpdate(string bstrAccountId, string bstrQueryId, string bstrToken)
        {
            if (m_PositionsTableUpdateDelegate != null)
                m_PositionsTableUpdateDelegate(bstrAccountId,bstrQueryId,bstrToken);
        }
        /// <summary>
        /// Forwards the error code with the account and query IDs. The null check drops the call on
        /// a sink that serves the other event.
        /// </summary>
        public void PositionsTableUpdateFailed(int nErrorCode, string bstrAccountId, string bstrQueryId)
        {
            if (m_PositionsTableUpdateFailedDelegate != null)
                m_PositionsTableUpdateFailedDelegate(nErrorCode,bstrAccountId,bstrQueryId);
        }

        internal IPxPositionsServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PositionsTableUpdateDelegate = null;
            m_PositionsTableUpdateFailedDelegate = null;
        }

  	}

    #endregion IPxPositionsServiceEvents_SinkHelper

   #region IPxPositionsServiceEvents_EventProvider

    internal sealed partial class IPxPositionsServiceEvents_EventProvider :
                    global::Interop.DataEngine.IPxPositionsServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak reference to the COM container. Init dereferences it, so the container has to be
        /// alive at the first add.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One list shared by both events. Each remove loop casts every entry to the sink type and
        /// tests only the field for its own event.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared connection used by every Advise and Unadvise in this provider. It is null while
        /// disconnected.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add methods while they hold the lock.
        /// </summary>
        void Init()
        {   System.Runtime.InteropServices.ComTypes.IConnectionPointContainer _ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target);
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;

            // Fixed ID of the positions event interface to connect to.
            System.Guid strDIID = new System.Guid(new byte[] { 0xB0, 0xD3, 0x1B, 0xD3,
                                                                    0x73, 0x99, 0xD5, 0x11,
                                                                    0x81, 0x5D, 0x00, 0xB0,
                                                                    0xD0, 0x3A, 0x26, 0x59 });

            // Asks the container for the connection point matching that ID. The result serves all
            // later Advise and Unadvise calls.
            _ConnectionPointContainer.FindConnectionPoint(ref strDIID, out pICP);
           m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            // A new list is created on each connect; the final remove set the previous list to
            // null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        #region PositionsTableUpdateEventHandler

      	public void add_PositionsTableUpdate(global::Interop.DataEngine.IPxPositionsServiceEvents_PositionsTableUpdateEventHandler h)
        {
            global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper pSink;

            try
            {
                // Locking on the provider serializes both add methods and both remove methods
                // against each other.
                System.Threading.Monitor.Enter(this);

                // This is true on the first add after construction and on the first add after the
                // last sink was removed.
                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper();

                int nCookie = 0;

                // Advise returns the cookie that is kept on the sink. If Advise throws, the sink
                // is not listed and finally still releases the lock.
                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                pSink.m_PositionsTableUpdateDelegate = h;

                m_aEventSinkHelpers.Add(pSink);
            }
            catch (System.Exception e)
            {
                // Rethrows unchanged after the lock's finally block is set up.
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_PositionsTableUpdate(global::Interop.DataEngine.IPxPositionsServiceEvents_PositionsTableUpdateEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                // A null list means nothing has been added or everything was removed. The call
                // then does nothing, as it does when no sink matches.
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Delegate Equals matches on target and method. Failed-event sinks have
                        // this field null and are skipped.
                        if (sink.m_PositionsTableUpdateDelegate != null && (sink.m_PositionsTableUpdateDelegate.Equals(h) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise takes the sink's own cookie, so other sinks on the same
                            // connection point stay connected.
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            // nCount counts sinks of both events. Example: with one update sink
                            // and one failed sink, removing the update handler sees nCount 2 and
                            // keeps the connection.
                            if (nCount == 1)
                            {
                                // Releases the wrapper for the connection point, and nulling both
                                // fields makes the next add call Init.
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

        #endregion PositionsTableUpdateEventHandler

        #region PositionsTableUpdateFailedEventHandler

      	/// <summary>
      	/// Follows the same sequence as add_PositionsTableUpdate but fills the failed-event field.
      	/// The two add methods share Init, the lock and the sink list.
      	/// </summary>
      	public void add_PositionsTableUpdateFailed(global::Interop.DataEngine.IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler h)
        {
            global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper pSink;

            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper();

                int nCookie = 0;

                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                // Only the failed-event field is set, so this sink ignores table-update callbacks.
                pSink.m_PositionsTableUpdateFailedDelegate = h;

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

        /// <summary>
        /// Removes the first sink whose failed-event handler equals h. Update sinks are passed over
        /// because this field is null on them.
        /// </summary>
        public void remove_PositionsTableUpdateFailed(global::Interop.DataEngine.IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxPositionsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // If the same handler was added twice, the break below leaves the second
                        // sink advised.
                        if (sink.m_PositionsTableUpdateFailedDelegate != null && (sink.m_PositionsTableUpdateFailedDelegate.Equals(h) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            if (nCount == 1)
                            {
                                // Reached only when this removal empties the list shared by both
                                // events.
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

        #endregion PositionsTableUpdateFailedEventHandler

        public IPxPositionsServiceEvents_EventProvider(object pContainer)
        {
            // Construction fails with InvalidCastException if the object is not a connection point
            // container.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer, false);
        }

        public void Dispose()
        {
            // Suppressing finalization happens only when Cleanup returns without throwing.
            Cleanup();
            System.GC.SuppressFinalize(this);
        }

    }

    #endregion IPxPositionsServiceEvents_EventProvider

    #endregion VB6-style Event Support
}
