/*
 * Forwards a single history-table update event from a COM object to .NET delegates. The event
 * provider holds the COM object from its constructor weakly. On the first handler added, it looks
 * up that object's connection point for the event interface with the fixed GUID. Each added
 * handler gets its own sink helper, which is advised on the connection point and listed together
 * with the cookie COM returns. Removing a handler unadvises the matching sink. Removing the last
 * sink releases the connection point, so a later add goes through Init again.
 */
namespace Interop.DataEngine
{
    #region VB6-style Event Support

    #region IPxHistoryServiceEvents_SinkHelper

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
   	public sealed class IPxHistoryServiceEvents_SinkHelper : global::Interop.DataEngine.IPxHistoryServiceEvents
    {
        /// <summary>
        /// Handler run when COM raises the event. It is assigned only after Advise succeeds, so a
        /// callback that arrives between Advise and the assignment finds null and is dropped.
        /// </summary>
        public global::Interop.DataEngine.IPxHistoryServiceEvents_HistoryTableUpdateEventHandler m_HistoryTableUpdateDelegate;

        /// <summary>
        /// Cookie from IConnectionPoint.Advise. The remove method passes it to Unadvise to detach
        /// exactly this sink.
        /// </summary>
        public int m_dwCookie = 0;		
        /// <summary>
        /// COM callback for the event. The null check turns a call on a sink with no handler into a
        /// no-op.
        /// </summary>
        public void HistoryTableUpdate()
        {
            if (m_HistoryTableUpdateDelegate != null)
                m_HistoryTableUpdateDelegate();
        }

        internal IPxHistoryServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_HistoryTableUpdateDelegate = null;
        }

  	}

    #endregion IPxHistoryServiceEvents_SinkHelper

   #region IPxHistoryServiceEvents_EventProvider

    internal sealed partial class IPxHistoryServiceEvents_EventProvider :
                    global::Interop.DataEngine.IPxHistoryServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the COM container alive. Init reads Target, so
        /// the container must still be reachable when the first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Advised sinks in the order they were added. It is null before the first add and again
        /// after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is held, which is how the add method decides to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs inside the add method's lock. It resolves the connection point and starts an empty
        /// sink list.
        /// </summary>
        void Init()
        {   System.Runtime.InteropServices.ComTypes.IConnectionPointContainer _ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target);
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;

            // Interface ID of the outgoing event interface whose connection point is requested.
            System.Guid strDIID = new System.Guid(new byte[] { 0x20, 0x5C, 0x2D, 0x63,
                                                                    0x55, 0xA1, 0xD5, 0x11,
                                                                    0x96, 0x61, 0x00, 0x01,
                                                                    0x02, 0x34, 0x97, 0xC3 });

            // If FindConnectionPoint throws, both fields stay unset and the next add retries Init.
            _ConnectionPointContainer.FindConnectionPoint(ref strDIID, out pICP);
           m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        #region HistoryTableUpdateEventHandler

      	public void add_HistoryTableUpdate(global::Interop.DataEngine.IPxHistoryServiceEvents_HistoryTableUpdateEventHandler h)
        {
            global::Interop.DataEngine.IPxHistoryServiceEvents_SinkHelper pSink;

            try
            {
                // The lock is the provider instance itself, so adds and removes run one at a time.
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                    Init();

                pSink = new global::Interop.DataEngine.IPxHistoryServiceEvents_SinkHelper();

                int nCookie = 0;

                // Advise registers the sink with the COM object and returns its cookie. The sink
                // is listed only if Advise did not throw.
                m_ConnectionPoint.Advise(pSink, out nCookie);
                pSink.m_dwCookie = nCookie;
                pSink.m_HistoryTableUpdateDelegate = h;

                m_aEventSinkHelpers.Add(pSink);
            }
            catch (System.Exception e)
            {
                // Rethrows the original exception, and the finally block still releases the lock.
                throw;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_HistoryTableUpdate(global::Interop.DataEngine.IPxHistoryServiceEvents_HistoryTableUpdateEventHandler h)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // Count is read before removal. The nCount == 1 test below therefore means the
                    // list held one sink and is now empty.
                    int nCount = m_aEventSinkHelpers.Count;

                    for (int i=0; i < nCount; i++)
                    {
                        global::Interop.DataEngine.IPxHistoryServiceEvents_SinkHelper sink =
                                                        (global::Interop.DataEngine.IPxHistoryServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Delegate equality compares target and method, so a newly built delegate
                        // for the same method and object matches. Only the first match is removed,
                        // so a handler added twice needs two removes.
                        if (sink.m_HistoryTableUpdateDelegate != null && (sink.m_HistoryTableUpdateDelegate.Equals(h) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                            if (nCount == 1)
                            {
                                // Last sink gone: release the wrapper and null both fields so the
                                // next add reconnects through Init.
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

        #endregion HistoryTableUpdateEventHandler

        public IPxHistoryServiceEvents_EventProvider(object pContainer)
        {
            // The cast throws InvalidCastException unless the object implements
            // IConnectionPointContainer.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer, false);
        }

        public void Dispose()
        {
            Cleanup();
            // Finalization is suppressed only after Cleanup returns normally.
            System.GC.SuppressFinalize(this);
        }

    }

    #endregion IPxHistoryServiceEvents_EventProvider

    #endregion VB6-style Event Support
}
