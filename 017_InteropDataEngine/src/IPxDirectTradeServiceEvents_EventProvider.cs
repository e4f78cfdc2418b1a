using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
#pragma warning disable 1591

namespace Interop.DataEngine
{

    sealed internal partial class IPxDirectTradeServiceEvents_EventProvider : IPxDirectTradeServiceEvents_Event, IDisposable
    {
        //=======================================================================
        // Looks up the connection point and prepares the sink list.
        //=======================================================================
        private void Init()
        {
            // The out parameter of FindConnectionPoint needs a definitely assigned local before
            // the result is stored in the field.
            IConnectionPoint tmp_ConnectionPoint = null;

            // Interface id of the outgoing event interface; the byte order is the one the Guid
            // byte-array constructor expects.
            Guid tmp_guid = new Guid(new Byte[] { 221, 135, 180, 41, 32, 61, 70, 70, 135, 1, 112, 25, 28, 26, 38, 72 });

            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmp_guid, out tmp_ConnectionPoint);
            // If the weakly held container has been collected, Target is null and the cast above
            // throws before any field is set, so a later subscribe retries Init.
            m_ConnectionPoint = (IConnectionPoint)tmp_ConnectionPoint;
            // A fresh list is created here and only here, so every add must go through Init after
            // the last remove has nulled the list.
            m_aEventSinkHelpers = new ArrayList();
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_AvailableMarketsData(IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler handler)
        {
            // Locking on this serializes add and remove against each other, but any outside code
            // that locks the same provider instance shares this lock.
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxDirectTradeServiceEvents_SinkHelper sinkHelper = new IPxDirectTradeServiceEvents_SinkHelper();
                // Each subscription gets its own sink and its own cookie, so subscribing the same
                // handler twice advises twice and needs two removes.
                Int32 dwCookie;
                // Advise runs before the delegate is stored, so an event raised in between reaches
                // a sink whose delegate is still null and is dropped by the sink's null check.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_AvailableMarketsDataDelegate =
                    (IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler)handler;

                // The sink is listed only after Advise succeeds; if Advise throws, nothing is
                // recorded and there is no cookie to unadvise.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_AvailableMarketsData(IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler handler)
        {
            lock (this)
            {
                // A null list means no subscription is active, so removing then does nothing and
                // does not throw.
                if (m_aEventSinkHelpers != null)
                {

                    // The count is read before any removal, so it is the number of sinks including
                    // the one about to go; a value of 1 means this removal empties the list.
                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        // The list holds sinks for every event of this interface, so each entry is
                        // checked against this event's delegate only.
                        IPxDirectTradeServiceEvents_SinkHelper sinkHelper = (IPxDirectTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        // Delegate equality matches on target and method, so only the first
                        // matching sink is removed even when several sinks match.
                        if (sinkHelper.m_AvailableMarketsDataDelegate != null &&
                            sinkHelper.m_AvailableMarketsDataDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
                                // Releasing the connection point after the last sink is gone drops
                                // this wrapper's hold on it; the next add calls Init and looks it
                                // up again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving at once is required, since the index and count no longer
                            // agree with the list after RemoveAt.
                            break;
                        }
                    }
                }
            }
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_ECNAvailableData(IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler handler)
        {
            // Same pattern as add_AvailableMarketsData: one new sink per call, advised before its
            // delegate is stored.
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxDirectTradeServiceEvents_SinkHelper sinkHelper = new IPxDirectTradeServiceEvents_SinkHelper();
                // The cookie returned by Advise is the only handle Unadvise accepts for this sink.
                Int32 dwCookie;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_ECNAvailableDataDelegate =
                    (IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler)handler;

                // Sinks for all events share this one list and one connection point.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_ECNAvailableData(IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler handler)
        {
            // Same pattern as remove_AvailableMarketsData; only the first sink with an equal
            // delegate is removed.
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {

                    // Count taken before removal; 1 means this is the last sink of any event type.
                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxDirectTradeServiceEvents_SinkHelper sinkHelper = (IPxDirectTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        if (sinkHelper.m_ECNAvailableDataDelegate != null &&
                            sinkHelper.m_ECNAvailableDataDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
                                // Last sink gone: the connection point is released and looked up
                                // again by the next add.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // The loop must end here because the list has shifted after RemoveAt.
                            break;
                        }
                    }
                }
            }
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_RequestFailed(IPxDirectTradeServiceEvents_RequestFailedEventHandler handler)
        {
            // One sink per subscription; the same handler added twice needs two removes.
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxDirectTradeServiceEvents_SinkHelper sinkHelper = new IPxDirectTradeServiceEvents_SinkHelper();
                Int32 dwCookie;
                // An event fired before the delegate below is assigned is ignored by the sink.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_RequestFailedDelegate =
                    (IPxDirectTradeServiceEvents_RequestFailedEventHandler)handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_RequestFailed(IPxDirectTradeServiceEvents_RequestFailedEventHandler handler)
        {
            // A null list means nothing is subscribed, and the call returns without effect.
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {

                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxDirectTradeServiceEvents_SinkHelper sinkHelper = (IPxDirectTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        if (sinkHelper.m_RequestFailedDelegate != null &&
                            sinkHelper.m_RequestFailedDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
                                // Released only when this removal emptied the list, including
                                // sinks for other events.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_SaveOptIn(IPxDirectTradeServiceEvents_SaveOptInEventHandler handler)
        {
            // Init runs only when no connection point is held, so the first add for any event sets
            // up the shared state.
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxDirectTradeServiceEvents_SinkHelper sinkHelper = new IPxDirectTradeServiceEvents_SinkHelper();
                Int32 dwCookie;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_SaveOptInDelegate =
                    (IPxDirectTradeServiceEvents_SaveOptInEventHandler)handler;

                // Each listed sink pairs one cookie with one delegate.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_SaveOptIn(IPxDirectTradeServiceEvents_SaveOptInEventHandler handler)
        {
            // A handler that was never added is ignored without error.
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {

                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxDirectTradeServiceEvents_SinkHelper sinkHelper = (IPxDirectTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        if (sinkHelper.m_SaveOptInDelegate != null &&
                            sinkHelper.m_SaveOptInDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
                                // Both fields are cleared together so that the null check in add
                                // sends the next subscriber back through Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        //=======================================================================
        // Initializes a new instance of the event provider.
        //=======================================================================
        public IPxDirectTradeServiceEvents_EventProvider(Object source)
        {
            // Create a weak reference to avoid a memory leak in the event
            // that the client does not release us properly.
            m_wkConnectionPointContainer = new WeakReference(
                (IConnectionPointContainer)source, false);
        }

        /// <summary>
        /// Held weakly so the provider alone does not keep the event source alive; Init fails once
        /// the target has been collected.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        //=======================================================================
        // Used to store the list of IPxDirectTradeServiceEvents_SinkHelper.
        private ArrayList m_aEventSinkHelpers;

        //=======================================================================
        // Used to store the connection point.
        private IConnectionPoint m_ConnectionPoint;


        /// <summary>
        /// Dispose runs Finalize by reflection; Finalize is not declared in this file, so its
        /// cleanup lives in another part of the partial class.
        /// </summary>
        public void Dispose()
        {
            // GetMethod returns null if no non-public instance Finalize is found, and Invoke then
            // throws a NullReferenceException.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

}
#pragma warning restore 1591
