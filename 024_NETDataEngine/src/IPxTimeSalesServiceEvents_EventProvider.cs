/*
 * Subscribes .NET handlers to four events of a COM object: a quote received, a request failed, and
 * historical time and sales received or failed. All four share one connection point and one list
 * of sink helpers. The first add looks up the connection point through the container passed to the
 * constructor. Each add then advises a new helper holding only its handler and records the cookie
 * on it. Each remove unadvises the first helper whose delegate for that event equals the handler.
 * Once no helpers remain, it releases the connection point and nulls both fields, so the cycle can
 * repeat. A lock on the provider instance guards all of this.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace NETDataEngine
{
    internal sealed partial class IPxTimeSalesServiceEvents_EventProvider
        : IPxTimeSalesServiceEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Only reached while m_ConnectionPoint is null. It fetches the connection point for the
        /// event interface id below and creates the helper list, so the two fields are set
        /// together.
        /// </summary>
        void Init()
        {
            IConnectionPoint pCP;
            System.Guid iid = new System.Guid("C1934821-AF7A-11D5-8157-00B0D03B1F64");
            // A failing FindConnectionPoint surfaces as an exception through the interop
            // signature, leaving both fields unset.
            m_ConnectionPointContainer.FindConnectionPoint(
                          ref iid, out pCP);
            this.m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_QuoteReceived
            (IPxTimeSalesServiceEvents_QuoteReceivedEventHandler handler)
        {
            // Locking serializes all eight add and remove methods, since they share
            // m_ConnectionPoint and m_aEventSinkHelpers.
            lock (this)
            {
                // The null check on the connection point decides whether setup is needed. After
                // the last remove it is null again, so setup reruns.
                if (m_ConnectionPoint == null)
                    Init();

                // One helper per handler, so the same handler added twice is advised twice and
                // needs two removes.
                IPxTimeSalesServiceEvents_SinkHelper helper = new IPxTimeSalesServiceEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                // Unadvise needs this cookie, so it stays with the helper for as long as the
                // subscription lives.
                helper.m_dwCookie = cookie;
                helper.m_QuoteReceivedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        public void remove_QuoteReceived
            (IPxTimeSalesServiceEvents_QuoteReceivedEventHandler handler)
        {
            lock (this)
            {
                // With no list there is nothing subscribed, and the call returns without effect.
                if (null != m_aEventSinkHelpers)
                {
                    // The count is read before RemoveAt, so len <= 1 after a match means the list
                    // has just become empty. For example, with helpers for QuoteReceived and
                    // RequestFailed, len = 2, and removing one keeps the connection point.
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTimeSalesServiceEvents_SinkHelper helper
                                    = (IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers made for the other three events have this delegate null and are
                        // passed over.
                        if (null != helper.m_QuoteReceivedDelegate
                            && helper.m_QuoteReceivedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise runs after the helper has left the list, using the cookie
                            // saved when it was added.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            //anything left? if not release the connection point
                            if (len <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after one match. Continuing to the old len after RemoveAt
                            // would index past the end.
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_QuoteReceived

        //EOF QuoteReceived
        
        public void add_RequestFailed
            (IPxTimeSalesServiceEvents_RequestFailedEventHandler handler)
        {
            // Same steps as add_QuoteReceived, with the handler stored in the request-failed
            // delegate slot.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IPxTimeSalesServiceEvents_SinkHelper helper = new IPxTimeSalesServiceEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_RequestFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        public void remove_RequestFailed
            (IPxTimeSalesServiceEvents_RequestFailedEventHandler handler)
        {
            lock (this)
            {
                // Same search as remove_QuoteReceived, matched on the request-failed delegate. An
                // unknown handler changes nothing.
                if (null != m_aEventSinkHelpers)
                {
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTimeSalesServiceEvents_SinkHelper helper
                                    = (IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_RequestFailedDelegate
                            && helper.m_RequestFailedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            //anything left? if not release the connection point
                            if (len <= 1)
                            {
                                // Releasing happens only when this removal emptied the list,
                                // across all four events together, not per event.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_RequestFailed

        //EOF RequestFailed
        
        public void add_HistoricalTimeandSalesReceived
            (IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler handler)
        {
            // Same steps as add_QuoteReceived, with the handler stored in the historical received
            // delegate slot.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IPxTimeSalesServiceEvents_SinkHelper helper = new IPxTimeSalesServiceEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_HistoricalTimeandSalesReceivedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        public void remove_HistoricalTimeandSalesReceived
            (IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler handler)
        {
            lock (this)
            {
                // Same search, matched on the historical received delegate. The shared count means
                // the connection point stays open while any of the four events still has a helper.
                if (null != m_aEventSinkHelpers)
                {
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTimeSalesServiceEvents_SinkHelper helper
                                    = (IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_HistoricalTimeandSalesReceivedDelegate
                            && helper.m_HistoricalTimeandSalesReceivedDelegate.Equals(handler))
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
                            // One subscription is removed per call, matching one per add.
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_HistoricalTimeandSalesReceived

        //EOF HistoricalTimeandSalesReceived
        
        public void add_HistoricalTimeandSalesFailed
            (IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler handler)
        {
            // Same steps as add_QuoteReceived, with the handler stored in the historical failed
            // delegate slot.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IPxTimeSalesServiceEvents_SinkHelper helper = new IPxTimeSalesServiceEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_HistoricalTimeandSalesFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        public void remove_HistoricalTimeandSalesFailed
            (IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler handler)
        {
            lock (this)
            {
                // Same search, matched on the historical failed delegate.
                if (null != m_aEventSinkHelpers)
                {
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTimeSalesServiceEvents_SinkHelper helper
                                    = (IPxTimeSalesServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_HistoricalTimeandSalesFailedDelegate
                            && helper.m_HistoricalTimeandSalesFailedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            //anything left? if not release the connection point
                            if (len <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling the list makes later remove calls no-ops until an add
                                // runs Init again.
                                m_aEventSinkHelpers = null;
                            }
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_HistoricalTimeandSalesFailed

        //EOF HistoricalTimeandSalesFailed
        
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// One helper per live subscription across all four events.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Assigned once in the constructor and read only by Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// The cast throws if pContainer does not implement IConnectionPointContainer; nothing is
        /// advised until the first add.
        /// </summary>
        public IPxTimeSalesServiceEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Calls Cleanup, then stops the runtime from running a finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
   }
}
