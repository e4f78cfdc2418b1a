/*
 * Subscribes .NET handlers to two events of a COM object through its connection point. Each add
 * call looks up the connection point on first use, through the container given to the constructor.
 * It then advises a new sink helper that holds only that handler and stores the helper, with its
 * cookie, in a shared list. Each remove call finds the first helper whose delegate for that event
 * equals the handler and unadvises its cookie. If that was the last helper, it releases the
 * connection point and drops the list. Every add and remove runs under a lock on the provider
 * instance.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace NETDataEngine
{
    internal sealed partial class IPxTaxLotChartsServiceEvents_EventProvider
        : IPxTaxLotChartsServiceEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Called only from the add methods while m_ConnectionPoint is null. It asks the container
        /// for the connection point matching the event interface id below and starts an empty
        /// helper list, so both fields turn non-null together.
        /// </summary>
        void Init()
        {
            IConnectionPoint pCP;
            System.Guid iid = new System.Guid("923B425B-2DA0-46D4-B45A-CD4BD26A1113");
            // The returned HRESULT is not checked here; the signature maps a failing result to an
            // exception, and in that case neither field is assigned.
            m_ConnectionPointContainer.FindConnectionPoint(
                          ref iid, out pCP);
            this.m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_TLAChartDataReceived
            (IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler handler)
        {
            // Locking the provider stops a concurrent add and remove from both running Init, or
            // from both editing the list and the connection point at once.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                // Each call gets its own helper and its own Advise. Adding the same handler twice
                // therefore makes two subscriptions, and each remove call takes away only one of
                // them.
                IPxTaxLotChartsServiceEvents_SinkHelper helper = new IPxTaxLotChartsServiceEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is stored on the helper because Unadvise needs it again when this
                // handler is removed.
                helper.m_dwCookie = cookie;
                helper.m_TLAChartDataReceivedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        public void remove_TLAChartDataReceived
            (IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler handler)
        {
            lock (this)
            {
                // The list is null before the first add and after the last helper has been
                // removed; in those states removing does nothing.
                if (null != m_aEventSinkHelpers)
                {
                    // len is the count before removal, so len <= 1 means the list is now empty.
                    // For example, with one helper, len = 1, it is removed and the connection
                    // point is released.
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTaxLotChartsServiceEvents_SinkHelper helper
                                    = (IPxTaxLotChartsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers created for the other event of this provider have a null
                        // delegate here and are skipped.
                        if (null != helper.m_TLAChartDataReceivedDelegate
                            && helper.m_TLAChartDataReceivedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            //anything left? if not release the connection point
                            if (len <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match. Looping on to the old len after
                            // RemoveAt would index past the shortened list.
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_TLAChartDataReceived

        //EOF TLAChartDataReceived
        
        public void add_TLAChartRequestFailed
            (IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler handler)
        {
            // Same steps as add_TLAChartDataReceived, except the handler is stored in the
            // request-failed delegate slot of the new helper.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IPxTaxLotChartsServiceEvents_SinkHelper helper = new IPxTaxLotChartsServiceEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TLAChartRequestFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        public void remove_TLAChartRequestFailed
            (IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler handler)
        {
            lock (this)
            {
                // Same search as remove_TLAChartDataReceived, matching on the request-failed
                // delegate. An unknown handler leaves everything unchanged.
                if (null != m_aEventSinkHelpers)
                {
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTaxLotChartsServiceEvents_SinkHelper helper
                                    = (IPxTaxLotChartsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_TLAChartRequestFailedDelegate
                            && helper.m_TLAChartRequestFailedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            //anything left? if not release the connection point
                            if (len <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_TLAChartRequestFailed

        //EOF TLAChartRequestFailed
        
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Holds one helper per live subscription, across both events, in the order they were
        /// added.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set once by the constructor and read only by Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// The cast throws if pContainer is not an IConnectionPointContainer. No connection point
        /// is looked up until the first add.
        /// </summary>
        public IPxTaxLotChartsServiceEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Calls Cleanup, then tells the runtime not to run a finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
   }
}
