/*
 * Routes subscriptions to .NET events into COM connection-point advisories for two event
 * interfaces, one for balance notifications and one for position tax-lot notifications. Each add_
 * method connects to the source's connection point on first use, creates a fresh sink helper,
 * advises it, and keeps it in a list along with its cookie and the subscribed delegate. Each
 * remove_ method finds the first helper whose delegate for that event equals the given handler,
 * unadvises it, and releases the connection point once the list becomes empty, so the next add
 * connects again. All add and remove calls on one provider take a lock on that provider instance,
 * which keeps the list, the connection point and its lazy setup consistent.
 */
namespace NETDataEngine
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class IPxBalancesServiceEvents_EventProvider : IPxBalancesServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds one sink helper per successful add call, in subscription order. It is null until
        /// Init runs and is set back to null when the last helper is removed, so a null list tells
        /// the remove methods that nothing is subscribed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point found through the container; null means not connected yet or released
        /// after the last unsubscribe. Every add_ method checks it to decide whether Init must run
        /// first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set once by the constructor and never cleared; Init asks it for the connection point
        /// each time the provider reconnects.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Subscribes a handler by giving it its own sink helper and advisory, so adding the same
        /// handler twice creates two independent advisories that need two remove calls.
        /// </summary>
        public void add_BalancesBDTUpdate(IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler handler)
        {
            // Locks the provider itself, so concurrent add and remove calls cannot both run Init
            // or change the list at the same time; the finally block releases the lock even when
            // Init or Advise throws.
            Monitor.Enter(this);
            try
            {
                // The connection point is looked up lazily, on the first subscription or the first
                // one after everything was unsubscribed.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new helper per subscription keeps each handler tied to its own cookie, which
                // remove later passes to Unadvise.
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                // Registers the helper with the event source, which returns a cookie naming this
                // advisory. If Advise throws, the helper is never added to the list and the
                // exception passes to the caller once the lock is released.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                // The cookie is kept on the helper because it is the only key Unadvise accepts for
                // ending this advisory.
                sinkHelper.m_dwCookie = pdwCookie;
                // Only this event's delegate field is set on the helper; the remove methods match
                // on that field, so a helper can be found only by the event it was added for.
                sinkHelper.m_BalancesBDTUpdateDelegate = handler;
                // Adding to the list comes last, so the list holds only helpers whose Advise call
                // succeeded.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to the table update event the same way as the method above, storing the
        /// handler in the helper's table update delegate field.
        /// </summary>
        public void add_BalancesTableUpdate(IPxBalancesServiceEvents_BalancesTableUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_BalancesTableUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the intraday and real-time update event; each call makes its
        /// own advisory and list entry.
        /// </summary>
        public void add_IntradayAndRealTimeBalancesUpdate(IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_IntradayAndRealTimeBalancesUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the multi-margin update event, using the same lazy connect,
        /// advise and record steps.
        /// </summary>
        public void add_MultiMarginBalanceUpdate(IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_MultiMarginBalanceUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the real-time failure event; the handler goes into the helper's
        /// failure delegate field, where remove_OnRTBalancesFailed looks for it.
        /// </summary>
        public void add_OnRTBalancesFailed(IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnRTBalancesFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the quick request failure event with its own advisory cookie.
        /// </summary>
        public void add_QuickBalancesRequestFailed(IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_QuickBalancesRequestFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the quick update event; duplicates are allowed and each one
        /// needs its own remove call.
        /// </summary>
        public void add_QuickBalancesUpdate(IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_QuickBalancesUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the real-time update event, connecting first if no connection
        /// point is held.
        /// </summary>
        public void add_RealTimeBalancesUpdate(IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_RealTimeBalancesUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the event under its name as spelled in the interface; the
        /// matching remove method looks in the same delegate field.
        /// </summary>
        public void add_RefershBrowserBalance(IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxBalancesServiceEvents_SinkHelper sinkHelper = new IPxBalancesServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_RefershBrowserBalanceDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the provider's finalization logic immediately instead of waiting for the garbage
        /// collector.
        /// </summary>
        public void Dispose()
        {
            // Looks up the non-public instance Finalize method through reflection and invokes it
            // on this object, because a finalizer cannot be called directly from C#.
            typeof(IPxBalancesServiceEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Once finalization has been run by hand, this keeps the runtime from running it a
            // second time on collection.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Connects to the source's event interface and starts an empty helper list; callers run it
        /// while holding the provider lock, and only when the connection point is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Interface identifier of the outgoing event interface, built from its sixteen bytes
            // in the byte order the Guid constructor expects.
            Guid riid = new Guid(new byte[] { 
                0x9b, 0xab, 0xfb, 0x94, 140, 0x8a, 0xda, 0x4e, 0x8a, 170, 0xd9, 0x2c, 0xd4, 0x2a, 10, 140
             });
            // Asks the container for the connection point of that interface. When it fails, the
            // COM error surfaces as an exception and the fields stay as they were.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // A fresh list replaces any old one, matching the new connection point that has no
            // advisories yet.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Unsubscribes one handler: only the first helper whose update delegate equals it is
        /// removed, and a handler that was never added, or a null handler, leaves everything
        /// unchanged without an exception.
        /// </summary>
        public void remove_BalancesBDTUpdate(IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means no subscriptions or no connection, so there is nothing to
                // unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is read before any removal, so at the check below it still holds
                    // the size the list had when the call began.
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Delegate Equals compares the target object and method, so a new
                            // delegate built from the same method and instance matches the stored
                            // one. Helpers added for other events have a null field here and are
                            // skipped.
                            if ((helper.m_BalancesBDTUpdateDelegate != null) && ((helper.m_BalancesBDTUpdateDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                // The entry leaves the list before Unadvise runs; if Unadvise
                                // throws, the entry is already gone and the exception reaches the
                                // caller after the lock is released.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Ends the advisory identified by the cookie that Advise returned
                                // when this handler was added.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Because num is the count before removal, num <= 1 means the list
                                // is now empty. Example: with three helpers and a match at index
                                // 1, num is 3, so the connection point is kept; with one helper
                                // and a match at index 0, num is 1, so it is released.
                                if (num <= 1)
                                {
                                    // Releases the runtime callable wrapper's reference to the
                                    // connection point, and then both fields are cleared so the
                                    // next add calls Init again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops after the first match; since the list has changed, the
                                // index and num would no longer line up with its contents.
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first table update subscription whose delegate equals the handler, releasing
        /// the connection point if it was the only helper in the list.
        /// </summary>
        public void remove_BalancesTableUpdate(IPxBalancesServiceEvents_BalancesTableUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_BalancesTableUpdateDelegate != null) && ((helper.m_BalancesTableUpdateDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one intraday and real-time subscription by delegate equality; a handler that is
        /// not found leaves the list and the connection untouched.
        /// </summary>
        public void remove_IntradayAndRealTimeBalancesUpdate(IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_IntradayAndRealTimeBalancesUpdateDelegate != null) && ((helper.m_IntradayAndRealTimeBalancesUpdateDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one multi-margin subscription, unadvising its cookie and disconnecting when the
        /// list becomes empty.
        /// </summary>
        public void remove_MultiMarginBalanceUpdate(IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MultiMarginBalanceUpdateDelegate != null) && ((helper.m_MultiMarginBalanceUpdateDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one real-time failure subscription; helpers added for other events never match
        /// because their failure delegate field is null.
        /// </summary>
        public void remove_OnRTBalancesFailed(IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_OnRTBalancesFailedDelegate != null) && ((helper.m_OnRTBalancesFailedDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first matching quick request failure subscription and stops searching after
        /// it.
        /// </summary>
        public void remove_QuickBalancesRequestFailed(IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_QuickBalancesRequestFailedDelegate != null) && ((helper.m_QuickBalancesRequestFailedDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one quick update subscription; a handler added twice needs this call twice to
        /// end both advisories.
        /// </summary>
        public void remove_QuickBalancesUpdate(IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_QuickBalancesUpdateDelegate != null) && ((helper.m_QuickBalancesUpdateDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one real-time update subscription, unadvising it and releasing the connection
        /// point when none are left.
        /// </summary>
        public void remove_RealTimeBalancesUpdate(IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_RealTimeBalancesUpdateDelegate != null) && ((helper.m_RealTimeBalancesUpdateDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one subscription for the event under its interface spelling, looking in the same
        /// delegate field the matching add method fills.
        /// </summary>
        public void remove_RefershBrowserBalance(IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxBalancesServiceEvents_SinkHelper helper = (IPxBalancesServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_RefershBrowserBalanceDelegate != null) && ((helper.m_RefershBrowserBalanceDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Takes the event source as a plain object and keeps it as a connection point container;
        /// no connection is made until the first add call.
        /// </summary>
        public IPxBalancesServiceEvents_EventProvider(object connectionPointContainer)
        {
            // The cast fails with an InvalidCastException when the object does not implement
            // IConnectionPointContainer, so a provider cannot be built for a source without
            // connection points.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }
    }

    internal sealed partial class IPxPositionTaxLotsServiceEvents_EventProvider : IPxPositionTaxLotsServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// One sink helper per active tax-lot subscription; null before the first add and again
        /// after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Tax-lot connection point, found lazily by Init and released when no subscriptions
        /// remain.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Source container, set by the constructor and asked again each time Init reconnects.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Subscribes a tax-lot table update handler, connecting first if needed and advising a new
        /// helper under the provider lock.
        /// </summary>
        public void add_PositionTaxLotsTableUpdate(IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxPositionTaxLotsServiceEvents_SinkHelper sinkHelper = new IPxPositionTaxLotsServiceEvents_SinkHelper();
                int pdwCookie = 0;
                // The cookie returned here is stored on the helper just below; Unadvise in the
                // remove methods depends on it.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_PositionTaxLotsTableUpdateDelegate = handler;
                // Added only after Advise succeeds, so every listed helper has a live advisory.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the tax-lot table failure event with its own helper and cookie.
        /// </summary>
        public void add_PositionTaxLotsTableUpdateFailed(IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxPositionTaxLotsServiceEvents_SinkHelper sinkHelper = new IPxPositionTaxLotsServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_PositionTaxLotsTableUpdateFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the cost basis event; the handler is stored in the helper's
        /// cost basis delegate field.
        /// </summary>
        public void add_TaxLotsTableUpdateCostBasis(IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxPositionTaxLotsServiceEvents_SinkHelper sinkHelper = new IPxPositionTaxLotsServiceEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_TaxLotsTableUpdateCostBasisDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs finalization right away through reflection and then suppresses the collector's own
        /// finalizer call, as the balances provider does.
        /// </summary>
        public void Dispose()
        {
            typeof(IPxPositionTaxLotsServiceEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finds the tax-lot event connection point and resets the helper list; it runs only under
        /// the lock, from an add method, when no connection point is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Interface identifier of the tax-lot outgoing event interface, given as its sixteen
            // raw bytes.
            Guid riid = new Guid(new byte[] { 
                0x88, 0x92, 0xa7, 0xe2, 0x5e, 0x4d, 0xd8, 0x45, 0xbb, 0x2b, 0xa3, 0x10, 60, 0x3a, 0x29, 0x77
             });
            // The container reports a failed lookup as an exception, which reaches the add caller
            // after the lock is released.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Removes the first table update subscription whose delegate equals the handler; nothing
        /// happens if the list is null or holds no match.
        /// </summary>
        public void remove_PositionTaxLotsTableUpdate(IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxPositionTaxLotsServiceEvents_SinkHelper helper = (IPxPositionTaxLotsServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Matches only helpers created by add_PositionTaxLotsTableUpdate,
                            // because the other add methods leave this field null.
                            if ((helper.m_PositionTaxLotsTableUpdateDelegate != null) && ((helper.m_PositionTaxLotsTableUpdateDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // num still holds the count from before RemoveAt, so this branch
                                // runs exactly when the removed helper was the last one.
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one table failure subscription, unadvising its cookie and disconnecting when the
        /// list becomes empty.
        /// </summary>
        public void remove_PositionTaxLotsTableUpdateFailed(IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxPositionTaxLotsServiceEvents_SinkHelper helper = (IPxPositionTaxLotsServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_PositionTaxLotsTableUpdateFailedDelegate != null) && ((helper.m_PositionTaxLotsTableUpdateFailedDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one cost basis subscription; after the last helper is gone, the next add runs
        /// Init and makes a fresh connection.
        /// </summary>
        public void remove_TaxLotsTableUpdateCostBasis(IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < num)
                    {
                        do
                        {
                            IPxPositionTaxLotsServiceEvents_SinkHelper helper = (IPxPositionTaxLotsServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_TaxLotsTableUpdateCostBasisDelegate != null) && ((helper.m_TaxLotsTableUpdateCostBasisDelegate.Equals(handler) ? 1 : 0) != 0))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < num);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the event source as a connection point container; the connection point itself is
        /// looked up only when the first handler is added.
        /// </summary>
        public IPxPositionTaxLotsServiceEvents_EventProvider(object connectionPointContainer)
        {
            // Fails with an InvalidCastException when the object passed in does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }
    }
}
