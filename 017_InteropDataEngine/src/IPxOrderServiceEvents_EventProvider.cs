/*
 * Bridges callbacks from a COM order-service source to .NET delegates through connection points.
 * Each add_ call creates its own sink helper holding one delegate, registers it with the source
 * via Advise and keeps it in a shared list. The matching remove_ call unadvises and drops the
 * first sink whose delegate equals the handler, using that sink's cookie. The connection point is
 * looked up on the first add through a weak reference to the source and released when the last
 * sink is removed, so a later add looks it up again. Every add and remove locks the provider
 * instance.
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
    /// With no class interface generated, COM callers reach this object only through the
    /// IPxOrderServiceEvents interface it implements, which is what the source calls once the sink
    /// is advised; FHidden marks the type hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxOrderServiceEvents_SinkHelper : IPxOrderServiceEvents
    {
        /// <summary>
        /// Each add_ method sets just one of these three delegate fields on a fresh sink, so the
        /// other two stay null and that sink ignores their callbacks.
        /// </summary>
        public IPxOrderServiceEvents_OrdersTableUpdateEventHandler m_OrdersTableUpdateDelegate;
        public IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler m_OrdersExecutionTableUpdateDelegate;
        public IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler m_OrdersAsyncUpdateDelegate;
        /// <summary>
        /// Cookie returned by Advise; the remove_ methods pass it back to Unadvise to detach this
        /// particular sink, and it stays 0 until Advise succeeds.
        /// </summary>
        public Int32 m_dwCookie;

        public void OrdersTableUpdate(String notification)
        {
            // A sink created for another event has this field null, so the call returns without
            // doing anything.
            if (m_OrdersTableUpdateDelegate != null)
                m_OrdersTableUpdateDelegate(notification);
        }

        public void OrdersExecutionTableUpdate(string notification)
        {
            if (m_OrdersExecutionTableUpdateDelegate != null)
                m_OrdersExecutionTableUpdateDelegate(notification);
        }

        /// <summary>
        /// All ten arguments are forwarded to the delegate unchanged and in the same order.
        /// </summary>
        public void OrdersAsyncUpdate(object clOrdId, int id, int execId, int parentId, int parentIdExecType, int state, int cumQty, int avgPx, int leavesQty, int type)
        {
            if (m_OrdersAsyncUpdateDelegate != null)
                m_OrdersAsyncUpdateDelegate(clOrdId, id, execId, parentId, parentIdExecType, state, cumQty, avgPx, leavesQty, type);
        }

        //=======================================================================
        // Constructor
        // Initializes the default state
        //=======================================================================
        internal IPxOrderServiceEvents_SinkHelper()
        {
            // A sink starts unregistered with no delegates; an add_ method fills in the cookie and
            // exactly one delegate.
            m_dwCookie = 0;
            m_OrdersTableUpdateDelegate = null;
            m_OrdersExecutionTableUpdateDelegate = null;
            m_OrdersAsyncUpdateDelegate = null;
        }
    }



    sealed internal partial class IPxOrderServiceEvents_EventProvider : IPxOrderServiceEvents_Event, IDisposable
    {
        //=======================================================================
        // Looks up the connection point and prepares the sink list.
        //=======================================================================
        private void Init()
        {
            IConnectionPoint tmp_ConnectionPoint = null;

            // Identifier of the outgoing event interface; FindConnectionPoint matches on it, so it
            // has to equal the interface the source fires, or the lookup fails.
            Guid tmp_guid = new Guid(new Byte[] { 208, 3, 119, 199, 27, 151, 213, 17, 168, 144, 0, 96, 176, 193, 49, 65 });

            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmp_guid, out tmp_ConnectionPoint);
            // The lookup above needs the source to be alive: if the weak reference's target was
            // collected, Target is null, the call throws, and this assignment never runs.
            m_ConnectionPoint = (IConnectionPoint)tmp_ConnectionPoint;
            // A new empty list replaces any earlier one; it is nulled again when the last sink is
            // removed, and Init runs again on the next add.
            m_aEventSinkHelpers = new ArrayList();
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_OrdersTableUpdate(IPxOrderServiceEvents_OrdersTableUpdateEventHandler handler)
        {
            // Locking on this instance serializes all add_ and remove_ calls, so the lazy Init,
            // the list and the connection-point release cannot interleave across threads.
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxOrderServiceEvents_SinkHelper sinkHelper = new IPxOrderServiceEvents_SinkHelper();
                Int32 dwCookie;
                // Advise hands the sink to the source, which from then on can call its
                // IPxOrderServiceEvents methods; the cookie identifies this registration. The
                // delegate is assigned only after this call, so an event arriving in between finds
                // the field null and is skipped.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_OrdersTableUpdateDelegate =
                    (IPxOrderServiceEvents_OrdersTableUpdateEventHandler)handler;

                // The sink is kept so a later remove_ can find it by delegate and unadvise it by
                // cookie; subscribing the same handler twice adds two sinks, and the source then
                // calls it twice per event.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_OrdersTableUpdate(IPxOrderServiceEvents_OrdersTableUpdateEventHandler handler)
        {
            lock (this)
            {
                // The list is null before the first add and after the last sink has been removed;
                // removing then does nothing.
                if (m_aEventSinkHelpers != null)
                {

                    // Count is read once; since the loop stops right after the single RemoveAt,
                    // the shrinking list never makes an index go out of range.
                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxOrderServiceEvents_SinkHelper sinkHelper = (IPxOrderServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        // Sinks from the other two add_ methods have this field null and are
                        // skipped. Delegate Equals compares target and method, so a handler
                        // recreated from the same method and object still matches.
                        if (sinkHelper.m_OrdersTableUpdateDelegate != null &&
                            sinkHelper.m_OrdersTableUpdateDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
                                // cEventSinks is the count before removal, so a value of 1 means
                                // the list is now empty. Example: with two sinks, removing one
                                // sees 2 here and the connection point stays; removing the other
                                // later sees 1 and releases it.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling both fields makes the next add_ call run Init and look
                                // the connection point up again.
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed, so a handler added twice
                            // needs two remove_ calls.
                            break;
                        }
                    }
                }
            }
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_OrdersExecutionTableUpdate(IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler handler)
        {
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxOrderServiceEvents_SinkHelper sinkHelper = new IPxOrderServiceEvents_SinkHelper();
                Int32 dwCookie;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_OrdersExecutionTableUpdateDelegate =
                    (IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler)handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_OrdersExecutionTableUpdate(IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {

                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxOrderServiceEvents_SinkHelper sinkHelper = (IPxOrderServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        if (sinkHelper.m_OrdersExecutionTableUpdateDelegate != null &&
                            sinkHelper.m_OrdersExecutionTableUpdateDelegate.Equals(handler) == true)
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
        // Adds an event handler 
        //=======================================================================
        public void add_OrdersAsyncUpdate(IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler handler)
        {
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxOrderServiceEvents_SinkHelper sinkHelper = new IPxOrderServiceEvents_SinkHelper();
                Int32 dwCookie;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_OrdersAsyncUpdateDelegate =
                    (IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler)handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_OrdersAsyncUpdate(IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {

                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxOrderServiceEvents_SinkHelper sinkHelper = (IPxOrderServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        // Matches only on the async-update delegate; a handler never added, or
                        // already removed, leaves the list and the connection point untouched.
                        if (sinkHelper.m_OrdersAsyncUpdateDelegate != null &&
                            sinkHelper.m_OrdersAsyncUpdateDelegate.Equals(handler) == true)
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
        }//OrdersAsyncUpdate

        //=======================================================================
        // Initializes a new instance of the event provider.
        //=======================================================================
        public IPxOrderServiceEvents_EventProvider(Object source)
        {
            // Create a weak reference to avoid a memory leak in the event
            // that the client does not release us properly.
            m_wkConnectionPointContainer = new WeakReference(
                (IConnectionPointContainer)source, false);
        }

        /// <summary>
        /// Held weakly so this provider does not keep the source object alive; Init reads its
        /// Target when it needs the connection point.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        //=======================================================================
        // Used to store the list of IPxOrderServiceEvents_SinkHelper.
        private ArrayList m_aEventSinkHelpers;

        //=======================================================================
        // Used to store the connection point.
        private IConnectionPoint m_ConnectionPoint;


        public void Dispose()
        {
            // Reflection finds the Finalize method resolved for the runtime type and runs it
            // directly; SuppressFinalize then keeps the garbage collector from running the
            // finalizer a second time.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

}
#pragma warning restore 1591
