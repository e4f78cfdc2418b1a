/*
 * Subscribes .NET handlers to two events of a COM object, new data and a trader table update,
 * through one connection point shared by both. The connection point and helper list are created
 * lazily by the first add. Every add advises a new sink helper carrying just its handler and
 * remembers the helper's cookie. A remove unadvises the first helper whose matching delegate
 * equals the handler. Removing the last helper releases the connection point and resets both
 * fields to null, so a later add starts over.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace NETDataEngine
{
    internal sealed partial class IPxTaxLotsServiceEvents_EventProvider
        : IPxTaxLotsServiceEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Runs only while m_ConnectionPoint is null. It looks up the connection point for the
        /// event interface id below and creates the helper list alongside it.
        /// </summary>
        void Init()
        {
            IConnectionPoint pCP;
            System.Guid iid = new System.Guid("30DBA813-A736-4D32-8BBF-F769EE473244");
            m_ConnectionPointContainer.FindConnectionPoint(
                          ref iid, out pCP);
            this.m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_onNewData(IPxTaxLotsServiceEvents_onNewDataEventHandler handler)
        {
            // The lock on the provider serializes adds and removes for both events, since they
            // share the same list and connection point.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                // A separate helper and Advise are made per handler, so duplicates become separate
                // subscriptions with separate cookies.
                IPxTaxLotsServiceEvents_SinkHelper helper = new IPxTaxLotsServiceEvents_SinkHelper();
                int cookie;
                // The cookie returned by Advise is the only handle Unadvise accepts later.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_onNewDataDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_onNewData(IPxTaxLotsServiceEvents_onNewDataEventHandler handler)
        {
            lock (this)
            {
                // A null list means nothing is subscribed, either before the first add or after
                // the last remove.
                if (null != m_aEventSinkHelpers)
                {
                    // The count is taken before RemoveAt. A value of 1 or less means the helper
                    // being removed was the last one.
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTaxLotsServiceEvents_SinkHelper helper
                                    = (IPxTaxLotsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers registered for the trader table event leave this delegate null,
                        // so they never match here.
                        if (null != helper.m_onNewDataDelegate
                            && helper.m_onNewDataDelegate.Equals(handler))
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
                            // Only one subscription is removed per call. Breaking also avoids
                            // indexing past the list after RemoveAt.
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_onNewData

        //EOF onNewData
        
        public void add_TaxLotsTableUpdateTrader(IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler handler)
        {
            // Same lazy Init and per-handler Advise as add_onNewData, storing the handler in the
            // trader table delegate slot.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                IPxTaxLotsServiceEvents_SinkHelper helper = new IPxTaxLotsServiceEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TaxLotsTableUpdateTraderDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        public void remove_TaxLotsTableUpdateTrader(IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler handler)
        {
            lock (this)
            {
                // Same search as remove_onNewData, matching on the trader table delegate; no match
                // leaves state unchanged.
                if (null != m_aEventSinkHelpers)
                {
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < len; i++)
                    {
                        IPxTaxLotsServiceEvents_SinkHelper helper
                                    = (IPxTaxLotsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_TaxLotsTableUpdateTraderDelegate
                            && helper.m_TaxLotsTableUpdateTraderDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            //anything left? if not release the connection point
                            if (len <= 1)
                            {
                                // Releasing the connection point here drops the wrapper's
                                // reference to the COM connection point; Init acquires a fresh one
                                // on the next add.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break; //found delegate
                        }
                    }//for
                }
            }
        }//remove_TaxLotsTableUpdateTrader

        //EOF TaxLotsTableUpdateTrader
        
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// One entry per live subscription across both events.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// The cast throws if pContainer is not an IConnectionPointContainer; the connection point
        /// lookup is deferred to the first add.
        /// </summary>
        public IPxTaxLotsServiceEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Runs Cleanup, then suppresses finalization for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
   }
}
