/*
 * Connects .NET delegates to a COM trade-service source's table-update and update-exception
 * callbacks. An add_ method creates a sink helper carrying that one delegate, advises it on the
 * source's connection point and records it in the shared sink list. The matching remove_ method
 * unadvises and drops the first sink whose delegate equals the handler. The connection point is
 * fetched on the first add through a weak reference to the source and released once the list
 * empties, and every add and remove holds a lock on the provider.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
#pragma warning disable 1591

namespace Interop.DataEngine
{

    /// <summary>
    /// Exposed to COM only through IPxTradeServiceEvents, the interface the source calls after
    /// Advise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxTradeServiceEvents_SinkHelper : IPxTradeServiceEvents
    {
        /// <summary>
        /// A sink gets exactly one of these two delegates from the add_ method that created it; the
        /// other stays null.
        /// </summary>
        public IPxTradeServiceEvents_TradeTableUpdateEventHandler m_TradeTableUpdateDelegate;
        public IPxTradeServiceEvents_TradeUpdateExceptionEventHandler m_TradeUpdateExceptionDelegate;
        public Int32 m_dwCookie;

        /// <summary>
        /// Passes the four arguments straight through; with no table-update delegate set, the call
        /// is ignored.
        /// </summary>
        public void TradeTableUpdate(String str, Services svc, string notification, string user)
        {
            if (m_TradeTableUpdateDelegate != null)
                m_TradeTableUpdateDelegate(str, svc, notification, user);
        }

        public void TradeUpdateException(String str, Services svc, string notification, string user)
        {
            // On a sink created by add_TradeTableUpdate this field is null, so exception callbacks
            // to it do nothing.
            if (m_TradeUpdateExceptionDelegate != null)
                m_TradeUpdateExceptionDelegate(str, svc, notification, user);
        }

        //=======================================================================
        // Constructor
        // Initializes the default state
        //=======================================================================
        internal IPxTradeServiceEvents_SinkHelper()
        {
            // Cookie 0 and null delegates mark a sink not yet registered.
            m_dwCookie = 0;
            m_TradeTableUpdateDelegate = null;
            m_TradeUpdateExceptionDelegate = null;
        }
    }



    sealed internal partial class IPxTradeServiceEvents_EventProvider : IPxTradeServiceEvents_Event, IDisposable
    {
        //=======================================================================
        // Looks up the connection point and prepares the sink list.
        //=======================================================================
        private void Init()
        {
            IConnectionPoint tmp_ConnectionPoint = null;

            // Interface identifier of the source's outgoing interface, passed by ref to
            // FindConnectionPoint; a value the source does not support makes the lookup fail.
            Guid tmp_guid = new Guid(new Byte[] { 82, 123, 216, 147, 62, 150, 213, 17, 139, 93, 0, 80, 218, 11, 242, 174 });

            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmp_guid, out tmp_ConnectionPoint);
            // Init runs inside the caller's lock, only when no connection point is held; a
            // collected source leaves Target null and the lookup throws first.
            m_ConnectionPoint = (IConnectionPoint)tmp_ConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_TradeTableUpdate(IPxTradeServiceEvents_TradeTableUpdateEventHandler handler)
        {
            // Held for the whole add so that Init, Advise and the list insert happen as one step
            // relative to other add_ and remove_ calls on this provider.
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxTradeServiceEvents_SinkHelper sinkHelper = new IPxTradeServiceEvents_SinkHelper();
                Int32 dwCookie;
                // If Advise throws, the sink is never added to the list, while a connection point
                // found by Init stays held.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_TradeTableUpdateDelegate =
                    (IPxTradeServiceEvents_TradeTableUpdateEventHandler)handler;

                // Each call adds one sink, so the list length equals the number of live
                // subscriptions across both events.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_TradeTableUpdate(IPxTradeServiceEvents_TradeTableUpdateEventHandler handler)
        {
            lock (this)
            {
                // A null list means no subscriptions; the call returns without touching COM.
                if (m_aEventSinkHelpers != null)
                {

                    // The loop stops at the first match, so using the count taken before RemoveAt
                    // never reaches an index past the shortened list.
                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxTradeServiceEvents_SinkHelper sinkHelper = (IPxTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        // Only sinks created by add_TradeTableUpdate carry this delegate; a sink
                        // for the exception event is passed over.
                        if (sinkHelper.m_TradeTableUpdateDelegate != null &&
                            sinkHelper.m_TradeTableUpdateDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
                                // A count of 1 before removal means the last sink just went: the
                                // connection point is released and both fields reset, so the next
                                // add_ runs Init again. After three successful removals from three
                                // sinks, only the third takes this branch.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // A handler subscribed twice leaves its second sink in place until a
                            // second remove_ call.
                            break;
                        }
                    }
                }
            }
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_TradeUpdateException(IPxTradeServiceEvents_TradeUpdateExceptionEventHandler handler)
        {
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxTradeServiceEvents_SinkHelper sinkHelper = new IPxTradeServiceEvents_SinkHelper();
                Int32 dwCookie;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_TradeUpdateExceptionDelegate =
                    (IPxTradeServiceEvents_TradeUpdateExceptionEventHandler)handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_TradeUpdateException(IPxTradeServiceEvents_TradeUpdateExceptionEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {

                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxTradeServiceEvents_SinkHelper sinkHelper = (IPxTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        // Matches on the exception delegate only, comparing target and method
                        // through delegate Equals.
                        if (sinkHelper.m_TradeUpdateExceptionDelegate != null &&
                            sinkHelper.m_TradeUpdateExceptionDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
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
        public IPxTradeServiceEvents_EventProvider(Object source)
        {
            // Create a weak reference to avoid a memory leak in the event
            // that the client does not release us properly.
            m_wkConnectionPointContainer = new WeakReference(
                (IConnectionPointContainer)source, false);
        }

        /// <summary>
        /// Weak and not tracking resurrection, so the source can be collected while this provider
        /// still exists.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        //=======================================================================
        // Used to store the list of IPxTradeServiceEvents_SinkHelper.
        private ArrayList m_aEventSinkHelpers;

        //=======================================================================
        // Used to store the connection point.
        private IConnectionPoint m_ConnectionPoint;


        public void Dispose()
        {
            // Runs the Finalize method that reflection resolves for this type, then
            // SuppressFinalize stops the collector from calling it again later.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

}
#pragma warning restore 1591
