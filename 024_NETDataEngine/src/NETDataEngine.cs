/*
 * Connects .NET event subscriptions to COM connection points. Each of the four sealed providers
 * wraps one COM connection-point container and turns every add call into an Advise on a new sink
 * helper object. It turns every remove call into an Unadvise of the matching helper's cookie.
 * Within each provider the connection point is looked up lazily on the first add, and the helpers
 * live in one list shared by all of that provider's events. The connection point is released when
 * a remove empties that list or when Dispose runs, and the next add looks it up again. All add,
 * remove and Dispose calls lock on the provider instance, so changes to the connection point and
 * the list are serialized.
 */
using System;
using System.Collections;

namespace NETDataEngine
{
    sealed partial class IPxOrderServiceEvents_EventProvider : IPxOrderServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The COM object handed to the constructor, viewed as a connection-point container. It is
        /// kept for the provider's lifetime and queried again by Init whenever the connection point
        /// has been dropped.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list of sink helpers shared by all three Orders events. Each entry holds one cookie
        /// and has the delegate field set by the add method that created it. The list is null until
        /// Init runs, and is set back to null when the last connection is removed or on Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not connected. Every add method tests this field to decide whether Init must
        /// run first, so it and m_aEventSinkHelpers are always set and cleared together.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and creates an empty helper list. It is called only from
        /// the add methods while the instance lock is held, so two first subscribers cannot both
        /// run it.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            // The Guid built from these 16 bytes is the interface ID passed to
            // FindConnectionPoint. It selects which outgoing interface's connection point the
            // container returns.
            System.Guid _IPxOrderServiceEventsGuid = new System.Guid(new byte[] {
            0xd0,
            0x3,
            0x77,
            0xc7,
            0x1b,
            0x97,
            0xd5,
            0x11,
            0xa8,
            0x90,
            0,
            0x60,
            0xb0,
            0xc1,
            0x31,
            0x41});
            // If the lookup throws, it does so before either field is assigned. m_ConnectionPoint
            // then stays null and the next add tries the lookup again.
            m_ConnectionPointContainer.FindConnectionPoint(ref _IPxOrderServiceEventsGuid, out pCPOut);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCPOut;
            // Init runs only while m_ConnectionPoint is null, which is also when the previous list
            // has been dropped, so starting from an empty list loses no helpers.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }	// EventProvider::Init

        /// <summary>
        /// Each call creates its own helper and its own COM connection, even for a handler that is
        /// already subscribed. Adding the same handler twice gives two cookies and needs two remove
        /// calls.
        /// </summary>
        public void add_OrdersTableUpdate(IPxOrderServiceEvents_OrdersTableUpdateEventHandler handler)
        {
            // Locks on the provider instance itself. Add, remove and Dispose all take this lock,
            // so no two threads change the connection point or the list at once.
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxOrderServiceEvents_SinkHelper eventSinkHelper = new IPxOrderServiceEvents_SinkHelper();
                // Advise fills this with the cookie for this one connection. Unadvise later needs
                // exactly this value.
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                // Advise runs before the helper is stored. If Advise throws, the helper is
                // discarded and never enters the list, so every listed helper holds a live cookie.
                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_OrdersTableUpdateDelegate = handler;
                // A null handler is stored as given. Remove never matches a null delegate field,
                // so only Dispose unadvises such a connection.
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches at most one subscription: the first helper in list order whose
        /// OrdersTableUpdate delegate equals handler. If the list is null or nothing matches, the
        /// call does nothing.
        /// </summary>
        public void remove_OrdersTableUpdate(IPxOrderServiceEvents_OrdersTableUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null when nothing has been subscribed yet or after the last
                // connection was released, so remove is then a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read before any removal. The loop breaks straight after the single
                    // RemoveAt, so this bound is never used on the shortened list.
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxOrderServiceEvents_SinkHelper eventSinkHelper = (IPxOrderServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        // Helpers created for the other two Orders events leave this field null
                        // and are skipped. Each event's remove therefore sees only its own
                        // subscriptions in the shared list.
                        if (eventSinkHelper.m_OrdersTableUpdateDelegate != null)
                        {
                            // Delegate.Equals compares target and method, and for multicast
                            // delegates the whole invocation list. A new delegate built from the
                            // same instance method therefore still matches.
                            if (eventSinkHelper.m_OrdersTableUpdateDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // iConnectionCount is the size before removal, so 1 means the list
                                // is now empty. Example: with helpers [OrdersTableUpdate h1,
                                // OrdersAsyncUpdate h2], removing h1 sees count 2, so it only
                                // unadvises. Removing h2 afterwards sees count 1 and releases the
                                // connection point.
                                if (iConnectionCount == 1)
                                {
                                    // Drops this wrapper's reference to the connection point.
                                    // Because both fields are then null, the next add runs Init
                                    // again and gets a fresh connection point and list.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Stopping at the first match means one remove call undoes exactly
                                // one add call.
                                break;
                            }
                        }
                        // j advances only past non-matching helpers; on a match the loop has
                        // already exited.
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_OrdersTableUpdate but fills the helper's
        /// OrdersExecutionTableUpdate field. The helper joins the shared list, so its connection
        /// also keeps the connection point alive for the other two events.
        /// </summary>
        public void add_OrdersExecutionTableUpdate(IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxOrderServiceEvents_SinkHelper eventSinkHelper = new IPxOrderServiceEvents_SinkHelper();
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_OrdersExecutionTableUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only helpers whose OrdersExecutionTableUpdate delegate is set. The connection
        /// point is released only when this removal empties the shared list, whatever events the
        /// earlier helpers served.
        /// </summary>
        public void remove_OrdersExecutionTableUpdate(IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxOrderServiceEvents_SinkHelper eventSinkHelper = (IPxOrderServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        if (eventSinkHelper.m_OrdersExecutionTableUpdateDelegate != null)
                        {
                            if (eventSinkHelper.m_OrdersExecutionTableUpdateDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Example: with one helper per Orders event, three removes see
                                // counts 3, 2 and 1, and only the third releases the connection
                                // point.
                                if (iConnectionCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other add methods, storing the handler in the helper's
        /// OrdersAsyncUpdate field. A first subscription here also creates the connection point
        /// that the other two Orders events then share.
        /// </summary>
        public void add_OrdersAsyncUpdate(IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxOrderServiceEvents_SinkHelper eventSinkHelper = new IPxOrderServiceEvents_SinkHelper();
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_OrdersAsyncUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches the first helper whose OrdersAsyncUpdate delegate equals handler. The
        /// shared-list count rule decides whether the connection point is released.
        /// </summary>
        public void remove_OrdersAsyncUpdate(IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxOrderServiceEvents_SinkHelper eventSinkHelper = (IPxOrderServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        if (eventSinkHelper.m_OrdersAsyncUpdateDelegate != null)
                        {
                            if (eventSinkHelper.m_OrdersAsyncUpdateDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (iConnectionCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container. No lookup or COM call happens until the first add. For a COM
        /// object the cast queries for the interface and throws InvalidCastException if the object
        /// is not a connection-point container.
        /// </summary>
        public IPxOrderServiceEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        /// <summary>
        /// Unadvises every remaining connection and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as add and remove, so it cannot interleave with a subscription
            // in progress.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A second Dispose call finds m_ConnectionPoint null and does nothing.
                if (m_ConnectionPoint != null)
                {
                    // Unadvises every cookie in list order, whatever event it belongs to. Helpers
                    // are not removed one by one because the whole list is dropped afterwards.
                    for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
                    {
                        IPxOrderServiceEvents_SinkHelper eventSinkHelper = (IPxOrderServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Runs after the lock is released and tells the runtime not to call a finalizer for
            // this instance.
            System.GC.SuppressFinalize(this);
        }
    }


    sealed partial class IPxInstantMessageServiceEvents_EventProvider : IPxInstantMessageServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The container for the instant-message and voice status events, cast in the constructor
        /// and queried by Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list shared by the IMStatusChange, VoipStatusChange and VoipPhoneNumber
        /// subscriptions. Each helper has the one delegate field set by the add method that created
        /// it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until the first add and again after the list empties or Dispose runs. The add
        /// methods use it as the "needs Init" test.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as the Orders provider. It is always called under the instance lock
        /// from an add method.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            // The 16 bytes form the interface ID handed to FindConnectionPoint, choosing this
            // container's connection point for these events.
            System.Guid _IPxInstantMessageServiceEventsGuid = new System.Guid(new byte[] {
            0x95,
            0xf2,
            0xfa,
            0x4d,
            0x40,
            0xa8,
            0x35,
            0x44,
            0x94,
            0xc0,
            0x37,
            0xdc,
            0xbc,
            0x12,
            0x35,
            0x98});
            m_ConnectionPointContainer.FindConnectionPoint(ref _IPxInstantMessageServiceEventsGuid, out pCPOut);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCPOut;
            // The list is assigned last, so a failed lookup leaves both fields null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }	// EventProvider::Init

        /// <summary>
        /// Each call opens a separate COM connection through a new helper, even if the handler is
        /// already subscribed.
        /// </summary>
        public void add_IMStatusChange(IPxInstantMessageServiceEvents_IMStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxInstantMessageServiceEvents_SinkHelper eventSinkHelper = new IPxInstantMessageServiceEvents_SinkHelper();
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                // The stored cookie is what remove and Dispose pass to Unadvise for this
                // connection.
                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_IMStatusChangeDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one IMStatusChange subscription, the first equal delegate in list order. It does
        /// nothing if none matches or the list is null.
        /// </summary>
        public void remove_IMStatusChange(IPxInstantMessageServiceEvents_IMStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Captured before RemoveAt; the loop exits right after the removal.
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxInstantMessageServiceEvents_SinkHelper eventSinkHelper = (IPxInstantMessageServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        // Skips helpers belonging to the two Voip events, whose IMStatusChange
                        // field is null.
                        if (eventSinkHelper.m_IMStatusChangeDelegate != null)
                        {
                            if (eventSinkHelper.m_IMStatusChangeDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // A count of 1 before removal means the shared list is now empty.
                                // Example: with helpers [IMStatusChange a, VoipPhoneNumber b],
                                // removing a leaves the connection point in place for b.
                                if (iConnectionCount == 1)
                                {
                                    // Both fields are nulled so the next add of any of the three
                                    // events starts over with Init.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Fills the helper's VoipStatusChange field. The helper shares the list and the connection
        /// point with the other two events of this provider.
        /// </summary>
        public void add_VoipStatusChange(IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxInstantMessageServiceEvents_SinkHelper eventSinkHelper = new IPxInstantMessageServiceEvents_SinkHelper();
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_VoipStatusChangeDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only helpers with a non-null VoipStatusChange delegate and detaches at most one.
        /// </summary>
        public void remove_VoipStatusChange(IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxInstantMessageServiceEvents_SinkHelper eventSinkHelper = (IPxInstantMessageServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        if (eventSinkHelper.m_VoipStatusChangeDelegate != null)
                        {
                            if (eventSinkHelper.m_VoipStatusChangeDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Release happens only if this was the last helper of any event in
                                // the list.
                                if (iConnectionCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Fills the helper's VoipPhoneNumber field. The connection follows the same Advise and
        /// cookie steps as the other add methods.
        /// </summary>
        public void add_VoipPhoneNumber(IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxInstantMessageServiceEvents_SinkHelper eventSinkHelper = new IPxInstantMessageServiceEvents_SinkHelper();
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_VoipPhoneNumberDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose VoipPhoneNumber delegate equals handler, leaving
        /// duplicates for later calls.
        /// </summary>
        public void remove_VoipPhoneNumber(IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxInstantMessageServiceEvents_SinkHelper eventSinkHelper = (IPxInstantMessageServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        if (eventSinkHelper.m_VoipPhoneNumberDelegate != null)
                        {
                            if (eventSinkHelper.m_VoipPhoneNumberDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Example: after two adds of the same handler, the first remove
                                // sees count 2 and only unadvises. The second sees count 1 and
                                // releases the connection point.
                                if (iConnectionCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container only; the connection point is looked up on the first add.
        /// </summary>
        public IPxInstantMessageServiceEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        /// <summary>
        /// Unadvises every remaining connection and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Serialized with add and remove through the instance lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // Unadvises the cookie of every helper still listed, across all three events.
                    for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
                    {
                        IPxInstantMessageServiceEvents_SinkHelper eventSinkHelper = (IPxInstantMessageServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    // After release, both fields are null, so any later Dispose is a no-op and a
                    // later add would call Init again.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            System.GC.SuppressFinalize(this);
        }
    }


    sealed partial class IPxHistoryServiceEvents_EventProvider : IPxHistoryServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The container for the history events, used by Init to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// This provider has a single event, so each helper in the list has its HistoryTableUpdate
        /// field set unless a null handler was added.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Set by Init and cleared together with the list; null tells add to run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and creates the helper list, under the lock held by
        /// add_HistoryTableUpdate.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            // These bytes form the interface ID passed to FindConnectionPoint for this provider.
            System.Guid _IPxHistoryServiceEventsGuid = new System.Guid(new byte[] {
            0x20,
            0x5c,
            0x2d,
            0x63,
            0x55,
            0xa1,
            0xd5,
            0x11,
            0x96,
            0x61,
            0,
            0x1,
            0x2,
            0x34,
            0x97,
            0xc3});
            m_ConnectionPointContainer.FindConnectionPoint(ref _IPxHistoryServiceEventsGuid, out pCPOut);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCPOut;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }	// EventProvider::Init

        /// <summary>
        /// The only add method here. Every call creates a helper and a COM connection, and a first
        /// call also runs Init.
        /// </summary>
        public void add_HistoryTableUpdate(IPxHistoryServiceEvents_HistoryTableUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxHistoryServiceEvents_SinkHelper eventSinkHelper = new IPxHistoryServiceEvents_SinkHelper();
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_HistoryTableUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first listed helper whose delegate equals handler. With one event type, the
        /// list order is simply the order of the add calls.
        /// </summary>
        public void remove_HistoryTableUpdate(IPxHistoryServiceEvents_HistoryTableUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxHistoryServiceEvents_SinkHelper eventSinkHelper = (IPxHistoryServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        // A helper added with a null handler is never matched here and stays
                        // connected until Dispose.
                        if (eventSinkHelper.m_HistoryTableUpdateDelegate != null)
                        {
                            if (eventSinkHelper.m_HistoryTableUpdateDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Example: after adds of h1 and h2, removing h1 sees count 2 and
                                // keeps the connection point. Removing h2 then sees count 1 and
                                // releases it.
                                if (iConnectionCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only casts and stores the container; no COM connection exists until the first add.
        /// </summary>
        public IPxHistoryServiceEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        /// <summary>
        /// Unadvises every remaining connection, releases the connection point and suppresses
        /// finalization. The instance lock keeps it from overlapping add or remove, and a repeat
        /// call does nothing.
        /// </summary>
        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // The list is non-null here because it is set and cleared together with
                    // m_ConnectionPoint.
                    for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
                    {
                        IPxHistoryServiceEvents_SinkHelper eventSinkHelper = (IPxHistoryServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Called outside the lock, after the COM references are dropped.
            System.GC.SuppressFinalize(this);
        }
    }


    sealed partial class IPxMetricsServiceEvents_EventProvider : IPxMetricsServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The container for the metrics events, queried lazily by Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per successful add_MetricsServiceUpdate call, each with its own cookie.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until the first add and again after the last remove or Dispose.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lookup-then-empty-list sequence as the other providers, run only under the add
        /// method's lock.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            // The Guid from these bytes is the interface ID given to FindConnectionPoint.
            System.Guid _IPxMetricsServiceEventsGuid = new System.Guid(new byte[] {
            0x3,
            0x77,
            0xbe,
            0x48,
            0x40,
            0xf3,
            0xc2,
            0x4d,
            0x88,
            0xce,
            0x6,
            0xdc,
            0x65,
            0xa,
            0x8,
            0x53});
            m_ConnectionPointContainer.FindConnectionPoint(ref _IPxMetricsServiceEventsGuid, out pCPOut);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCPOut;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }	// EventProvider::Init

        /// <summary>
        /// Each call adds an independent connection, so subscribing one handler twice delivers
        /// through two helpers until both are removed.
        /// </summary>
        public void add_MetricsServiceUpdate(IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // be sure we are initialized
                if (m_ConnectionPoint == null)
                    Init();

                // create event sink helper class
                IPxMetricsServiceEvents_SinkHelper eventSinkHelper = new IPxMetricsServiceEvents_SinkHelper();
                int dwCookie = 0;

                // ask the connection point to create a connection between event
                // provider and sink
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);

                eventSinkHelper.m_dwCookie = dwCookie;
                // store the delegate
                eventSinkHelper.m_MetricsServiceUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally 
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches the first helper whose MetricsServiceUpdate delegate equals handler. It does
        /// nothing when the list is null or nothing matches.
        /// </summary>
        public void remove_MetricsServiceUpdate(IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iConnectionCount = m_aEventSinkHelpers.Count;
                    int j = 0;
                    // look for helper with this delegate
                    while (j < iConnectionCount)
                    {
                        IPxMetricsServiceEvents_SinkHelper eventSinkHelper = (IPxMetricsServiceEvents_SinkHelper)m_aEventSinkHelpers[j];
                        // A null delegate field, from adding a null handler, is skipped and so is
                        // never removed here.
                        if (eventSinkHelper.m_MetricsServiceUpdateDelegate != null)
                        {
                            if (eventSinkHelper.m_MetricsServiceUpdateDelegate.Equals(handler) == true)
                            {
                                // we have a match, remove this entry
                                m_aEventSinkHelpers.RemoveAt(j);

                                // release map if no more items
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // The pre-removal count of 1 marks the last connection. Only then
                                // is the connection point released and both fields reset for a
                                // later Init.
                                if (iConnectionCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // drop the reference
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Defers all COM work to the first add; only the cast to the container interface happens
        /// here.
        /// </summary>
        public IPxMetricsServiceEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        /// <summary>
        /// Unadvises every remaining connection and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Shares the instance lock with add and remove.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // Every cookie still listed is unadvised before the connection point itself is
                    // released.
                    for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
                    {
                        IPxMetricsServiceEvents_SinkHelper eventSinkHelper = (IPxMetricsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    // Nulling both fields afterwards makes repeated Dispose calls harmless and
                    // lets a later add reconnect through Init.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Runs once the lock has been released and tells the runtime not to call a finalizer
            // for this instance.
            System.GC.SuppressFinalize(this);
        }
    }

}
