/*
 * Bridges COM connection-point events from data-engine services to .NET delegates. Each
 * EventProvider holds its source object weakly as an IConnectionPointContainer and looks up one
 * connection point, by a fixed interface identifier, when the first handler is added. Every add
 * creates a fresh SinkHelper, advises it on that connection point, stores the returned cookie on
 * the helper and sets the one delegate field matching the event; the helper then receives the COM
 * calls and forwards them only when that delegate is non-null. Removal finds the first helper
 * whose delegate equals the handler and unadvises its cookie; when that was the provider's last
 * helper, it also releases the connection point, so the next add starts over with Init. Adds and
 * removes on one provider run under a lock on the provider itself.
 */
namespace Interop.DataEngine
{
    using System.Runtime.InteropServices;
    using System;
    
    /// <summary>
    /// Wrapper class for IPxMultiLegQuoteServiceEvents_EventProvider. Use this class to manage the connection between the COM event provider and its sink(s).
    /// </summary>
    internal sealed partial class IPxMultiLegQuoteServiceEvents_EventProvider : Interop.DataEngine.IPxMultiLegQuoteServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Holds the event source only weakly, so this provider does not by itself keep the
        /// container alive; Init reads Target and casts it, so the source must still be reachable
        /// when the first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One SinkHelper per successful add, in the order added; null until Init runs and set back
        /// to null when the last helper is removed, which the remove method treats as nothing to
        /// remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not connected: the add method calls Init when it sees null, and the remove
        /// path releases it with ReleaseComObject and nulls it once the final helper goes.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list;
        /// it is called only from the add method under the lock, and only while m_ConnectionPoint
        /// is null. If FindConnectionPoint throws, neither field is set, so the next add tries Init
        /// again.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The sixteen bytes form the identifier of the outgoing event interface, which
            // FindConnectionPoint takes by ref.
            System.Guid guid = new System.Guid(new byte[] {
                        251,
                        166,
                        166,
                        248,
                        180,
                        77,
                        124,
                        74,
                        190,
                        219,
                        81,
                        227,
                        252,
                        244,
                        7,
                        67});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref guid, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // The connection point and the helper list become non-null together here, which the
            // add path relies on when it calls Add on the list right after Advise.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes one handler by giving it a dedicated sink: each call advises a new
        /// SinkHelper, so adding the same handler twice yields two connections with two cookies,
        /// and each helper forwards every event it receives, so the handler can run twice per
        /// event.
        /// </summary>
        public void add_MultiLegQuoteUpdate(Interop.DataEngine.IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler handler)
        {
            Interop.DataEngine.IPxMultiLegQuoteServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            // Locks on the provider instance, so adds and removes on one provider never
            // interleave; the finally below releases the lock even if Init or Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Connects lazily on the first subscription, and again after a removal has left
                // the provider unconnected.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxMultiLegQuoteServiceEvents_SinkHelper();
                cookie = 0;
                // Advise happens before the delegate is assigned, so any callback reaching this
                // helper in that gap finds a null delegate and is dropped by the helper's null
                // check.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                // The cookie is what Unadvise needs later; it is kept on the helper so removal can
                // end this exact connection and no other.
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MultiLegQuoteUpdateDelegate = handler;
                // The helper is listed only after Advise succeeded; if Advise throws, nothing is
                // added and the list stays as it was.
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose delegate equals the handler; delegate equality
        /// compares target and method, so a new delegate built from the same instance method still
        /// matches. A handler that was never added, or any call before the first add, leaves
        /// everything unchanged.
        /// </summary>
        public void remove_MultiLegQuoteUpdate(Interop.DataEngine.IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxMultiLegQuoteServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null before the first add and after the last removal, in which case there is
                // nothing to search.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is read before RemoveAt, so it is the number of helpers including
                    // the one about to be removed.
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxMultiLegQuoteServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // A helper created with a null handler stores null, and the null test
                        // keeps it from ever matching; removing null therefore does nothing.
                        if (((eventSinkHelper.m_MultiLegQuoteUpdateDelegate != null) 
                                    && eventSinkHelper.m_MultiLegQuoteUpdateDelegate.Equals(handler)))
                        {
                            // Only the first match is taken out: the loop exits right after, so
                            // the indices shifted by RemoveAt are never read.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with this helper's own cookie ends only its connection;
                            // other helpers stay advised and keep receiving events.
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Example: with helpers A and B, removing B sees helperCount 2 and
                            // keeps the connection point for A; removing A then sees helperCount 1
                            // and takes the else branch.
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Releases this runtime wrapper's reference to the connection
                                // point and nulls both fields, returning the provider to its
                                // never-initialized state; the next add runs Init again and looks
                                // the connection point up afresh.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Exits after the single match whether or not the connection point was
                            // released.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Casts the source to IConnectionPointContainer at once, so an object that does not
        /// implement it throws InvalidCastException here rather than on first add; the connection
        /// point itself is not looked up until a handler is added. The false argument makes this a
        /// short weak reference.
        /// </summary>
        public IPxMultiLegQuoteServiceEvents_EventProvider(object obj0)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj0)), false);
        }

        /// <summary>
        /// Calls Cleanup first and then tells the GC not to finalize this instance; if Cleanup
        /// throws, SuppressFinalize is not reached.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Receives MarginCalcServiceUpdate notifications from the COM server and forwards them to the registered delegate.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPxMarginCalcServiceEvents_SinkHelper : Interop.DataEngine.IPxMarginCalcServiceEvents
    {
        /// <summary>
        /// Set by the provider right after Advise; until then, and for a helper created with a null
        /// handler, it stays null and events are ignored.
        /// </summary>
        public Interop.DataEngine.IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler m_MarginCalcServiceUpdateDelegate;

        /// <summary>
        /// Holds the cookie returned by Advise, which the provider passes to Unadvise when this
        /// helper's handler is removed; it starts at 0 until the provider stores the real value.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the COM server through the event interface; passes the three arguments through
        /// unchanged, including Value as a plain object, and returns without effect when no
        /// delegate is set.
        /// </summary>
        public void MarginCalcServiceUpdate(string MarginCalcService, string Account, object Value)
        {
            if ((this.m_MarginCalcServiceUpdateDelegate != null))
            {
                this.m_MarginCalcServiceUpdateDelegate(MarginCalcService, Account, Value);
            }
            return;
        }

        /// <summary>
        ///SinkHelper constructor
        ///</summary>
        internal IPxMarginCalcServiceEvents_SinkHelper()
        {
            // Both fields start cleared; the provider fills them in only after the helper has been
            // advised.
            this.m_dwCookie = 0;
            this.m_MarginCalcServiceUpdateDelegate = null;
        }
    }
    
    /// <summary>
    /// Wrapper class for IPxMarginCalcServiceEvents_EventProvider. Use this class to manage the connection between the COM event provider and its sink(s).
    /// </summary>
    internal sealed partial class IPxMarginCalcServiceEvents_EventProvider : Interop.DataEngine.IPxMarginCalcServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Same weak hold on the source as the other providers; Init reads its Target only when the
        /// first MarginCalcServiceUpdate handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Every entry is an IPxMarginCalcServiceEvents_SinkHelper; the cast in the remove loop
        /// relies on that.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Shared by all helpers of this provider; each helper is a separate advise on this one
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as the other providers, with this service's event interface identifier;
        /// it runs under the lock taken by the add method.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Identifier of the margin event interface, given as raw GUID bytes.
            System.Guid guid = new System.Guid(new byte[] {
                        171,
                        122,
                        130,
                        183,
                        203,
                        85,
                        118,
                        78,
                        188,
                        28,
                        141,
                        213,
                        187,
                        97,
                        101,
                        49});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref guid, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each subscription is its own COM connection: with three handlers added there are three
        /// helpers, three cookies and three list entries, all on one connection point.
        /// </summary>
        public void add_MarginCalcServiceUpdate(Interop.DataEngine.IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler handler)
        {
            Interop.DataEngine.IPxMarginCalcServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                // Also covers subscribing again after the last handler was removed, since removal
                // nulls the connection point.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxMarginCalcServiceEvents_SinkHelper();
                cookie = 0;
                // Advise hands the helper to the COM server as the sink; if it throws, the finally
                // still releases the lock and the new helper is simply discarded.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Handler assigned after the cookie; both are set before the helper enters the
                // list, so removal can both match and unadvise it.
                eventSinkHelper.m_MarginCalcServiceUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Linear search in insertion order; with duplicates of one handler, the earliest-added
        /// helper is the one removed.
        /// </summary>
        public void remove_MarginCalcServiceUpdate(Interop.DataEngine.IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxMarginCalcServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                // Nothing to search when no handler is currently subscribed.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // helperCount includes the match itself: a value of 1 means the list is about
                    // to become empty.
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxMarginCalcServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_MarginCalcServiceUpdateDelegate != null) 
                                    && eventSinkHelper.m_MarginCalcServiceUpdateDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // More than one helper means others still use the connection point, so
                            // only this cookie is unadvised.
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Last one out: after Unadvise, the connection point is released
                                // and both fields nulled, so the next add must run Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Keeps only a weak reference to the source; obj0 must implement IConnectionPointContainer
        /// or the cast throws.
        /// </summary>
        public IPxMarginCalcServiceEvents_EventProvider(object obj0)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj0)), false);
        }

        /// <summary>
        /// Cleanup runs before SuppressFinalize, so if Cleanup throws, finalization stays
        /// registered for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Receives account and transaction notifications from the COM server and forwards them to the registered delegates.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPxAssetTrackerAccountServiceEvents_SinkHelper : Interop.DataEngine.IPxAssetTrackerAccountServiceEvents
    {
        /// <summary>
        /// Seven delegate fields, one per event, but the provider sets only one of them on any
        /// given helper, so each helper forwards just the event it was created for and ignores the
        /// other six.
        /// </summary>
        public Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler m_ATAccountAddedDelegate;

        public Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler m_ATAccountDeletedDelegate;

        public Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler m_ATAccountUpdatedDelegate;

        public Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler m_PxAccountUpdatedDelegate;

        public Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler m_ATAccountUpdateFailedDelegate;

        public Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler m_TransactionAddedDelegate;

        public Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler m_TransactionAddFailedDelegate;

        /// <summary>
        /// Cookie for this helper's single advise on the account-service connection point.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards the account name when this helper was created by add_ATAccountAdded; on helpers
        /// made for other events the field is null and the call is dropped.
        /// </summary>
        public void ATAccountAdded(string ATAccount)
        {
            if ((this.m_ATAccountAddedDelegate != null))
            {
                this.m_ATAccountAddedDelegate(ATAccount);
            }
            return;
        }

        public void ATAccountDeleted(string ATAccount)
        {
            if ((this.m_ATAccountDeletedDelegate != null))
            {
                this.m_ATAccountDeletedDelegate(ATAccount);
            }
            return;
        }

        public void ATAccountUpdated(string ATAccount)
        {
            if ((this.m_ATAccountUpdatedDelegate != null))
            {
                this.m_ATAccountUpdatedDelegate(ATAccount);
            }
            return;
        }

        /// <summary>
        /// PxAccount is passed as given; this is the only callback here whose argument is not an
        /// ATAccount.
        /// </summary>
        public void PxAccountUpdated(string PxAccount)
        {
            if ((this.m_PxAccountUpdatedDelegate != null))
            {
                this.m_PxAccountUpdatedDelegate(PxAccount);
            }
            return;
        }

        /// <summary>
        /// Failure notice carrying the account and an error string, forwarded in the same argument
        /// order.
        /// </summary>
        public void ATAccountUpdateFailed(string ATAccount, string Error)
        {
            if ((this.m_ATAccountUpdateFailedDelegate != null))
            {
                this.m_ATAccountUpdateFailedDelegate(ATAccount, Error);
            }
            return;
        }

        /// <summary>
        /// Receives the account, symbol and transaction identifier and forwards them unchanged.
        /// </summary>
        public void TransactionAdded(string ATAccount, string Symbol, string TransactionID)
        {
            if ((this.m_TransactionAddedDelegate != null))
            {
                this.m_TransactionAddedDelegate(ATAccount, Symbol, TransactionID);
            }
            return;
        }

        /// <summary>
        /// Same shape as TransactionAdded, but with an error string in the third position.
        /// </summary>
        public void TransactionAddFailed(string ATAccount, string Symbol, string Error)
        {
            if ((this.m_TransactionAddFailedDelegate != null))
            {
                this.m_TransactionAddFailedDelegate(ATAccount, Symbol, Error);
            }
            return;
        }

        /// <summary>
        ///SinkHelper constructor
        ///</summary>
        internal IPxAssetTrackerAccountServiceEvents_SinkHelper()
        {
            // All seven delegates start null, so a freshly advised helper ignores every event
            // until the provider assigns the one it was created for.
            this.m_dwCookie = 0;
            this.m_ATAccountAddedDelegate = null;
            this.m_ATAccountDeletedDelegate = null;
            this.m_ATAccountUpdatedDelegate = null;
            this.m_PxAccountUpdatedDelegate = null;
            this.m_ATAccountUpdateFailedDelegate = null;
            this.m_TransactionAddedDelegate = null;
            this.m_TransactionAddFailedDelegate = null;
        }
    }
    
    /// <summary>
    /// Wrapper class for IPxAssetTrackerAccountServiceEvents_EventProvider. Use this class to manage the connection between the COM event provider and its sink(s).
    /// </summary>
    internal sealed partial class IPxAssetTrackerAccountServiceEvents_EventProvider : Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak source reference shared by all seven event kinds of this provider.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One list for all seven events: helpers for ATAccountAdded, TransactionAdded and the rest
        /// sit side by side, and each remove method picks its own by checking which delegate field
        /// is set.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// A single connection point serves every event kind, so it stays connected while any
        /// helper of any kind remains.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the account-service event interface once, for whichever event is subscribed
        /// first.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid guid = new System.Guid(new byte[] {
                        97,
                        158,
                        13,
                        64,
                        120,
                        155,
                        128,
                        65,
                        128,
                        166,
                        93,
                        199,
                        82,
                        180,
                        178,
                        225});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref guid, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates a helper with only m_ATAccountAddedDelegate set; the other six stay null on it.
        /// </summary>
        public void add_ATAccountAdded(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler handler)
        {
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A new helper per subscription even though the sink implements all seven
                // callbacks; every advised helper can receive all of them, and its null checks let
                // through only the one that has a delegate.
                eventSinkHelper = new Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ATAccountAddedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only on m_ATAccountAddedDelegate, so a helper created for another event is never
        /// removed here even if it holds the same delegate object.
        /// </summary>
        public void remove_ATAccountAdded(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_ATAccountAddedDelegate != null) 
                                    && eventSinkHelper.m_ATAccountAddedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // helperCount counts helpers of all seven kinds. Example: with one
                            // ATAccountAdded and one TransactionAdded helper, removing
                            // ATAccountAdded sees 2 and keeps the connection; removing
                            // TransactionAdded afterwards sees 1 and releases it.
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Releasing here drops the connection for every event kind, and it
                                // is reached only when this was the only helper of any kind.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern, setting m_ATAccountDeletedDelegate on its own new helper.
        /// </summary>
        public void add_ATAccountDeleted(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler handler)
        {
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ATAccountDeletedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Counterpart of add_ATAccountDeleted; it matches on that delegate field only.
        /// </summary>
        public void remove_ATAccountDeleted(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_ATAccountDeletedDelegate != null) 
                                    && eventSinkHelper.m_ATAccountDeletedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes ATAccountUpdated with its own helper and cookie.
        /// </summary>
        public void add_ATAccountUpdated(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler handler)
        {
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ATAccountUpdatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_ATAccountUpdated(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_ATAccountUpdatedDelegate != null) 
                                    && eventSinkHelper.m_ATAccountUpdatedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// PxAccountUpdated subscriptions share the list and the connection point with the
        /// ATAccount events.
        /// </summary>
        public void add_PxAccountUpdated(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler handler)
        {
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_PxAccountUpdatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_PxAccountUpdated(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_PxAccountUpdatedDelegate != null) 
                                    && eventSinkHelper.m_PxAccountUpdatedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes the update-failure event; the handler receives both the account and the error
        /// text.
        /// </summary>
        public void add_ATAccountUpdateFailed(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler handler)
        {
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ATAccountUpdateFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_ATAccountUpdateFailed(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_ATAccountUpdateFailedDelegate != null) 
                                    && eventSinkHelper.m_ATAccountUpdateFailedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes TransactionAdded; the helper forwards account, symbol and transaction
        /// identifier.
        /// </summary>
        public void add_TransactionAdded(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler handler)
        {
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_TransactionAddedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_TransactionAdded(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_TransactionAddedDelegate != null) 
                                    && eventSinkHelper.m_TransactionAddedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes TransactionAddFailed, the last of the seven event kinds this provider
        /// manages.
        /// </summary>
        public void add_TransactionAddFailed(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler handler)
        {
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                eventSinkHelper = new Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_TransactionAddFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removing the final helper here, whatever kinds were added before, returns the provider
        /// to the unconnected state.
        /// </summary>
        public void remove_TransactionAddFailed(Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler handler)
        {
            int helperCount;
            int i;
            Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper eventSinkHelper;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    helperCount = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < helperCount); i = (i + 1))
                    {
                        eventSinkHelper = ((Interop.DataEngine.IPxAssetTrackerAccountServiceEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((eventSinkHelper.m_TransactionAddFailedDelegate != null) 
                                    && eventSinkHelper.m_TransactionAddFailedDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((helperCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The constructor only records the source; nothing is advised until one of the seven add
        /// methods runs.
        /// </summary>
        public IPxAssetTrackerAccountServiceEvents_EventProvider(object obj0)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj0)), false);
        }

        /// <summary>
        /// Same teardown order as the other providers: Cleanup, then SuppressFinalize.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Receives PortfolioServiceUpdate notifications from the COM server and forwards them to the registered delegate.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPxPortfolioServiceEvents_SinkHelper : Interop.DataEngine.IPxPortfolioServiceEvents
    {
        /// <summary>
        /// Filled in by the provider after Advise; while null, portfolio updates are ignored.
        /// </summary>
        public Interop.DataEngine.IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler m_PortfolioServiceUpdateDelegate;

        /// <summary>
        /// Cookie from Advise, kept so this helper's connection can be ended with Unadvise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards the PortfolioNotify reason and the portfolio identifier in the order received,
        /// and does nothing when no delegate is set.
        /// </summary>
        public void PortfolioServiceUpdate(Interop.DataEngine.PortfolioNotify Reason, string PortfolioID)
        {
            if ((this.m_PortfolioServiceUpdateDelegate != null))
            {
                this.m_PortfolioServiceUpdateDelegate(Reason, PortfolioID);
            }
            return;
        }

        /// <summary>
        ///SinkHelper constructor
        ///</summary>
        internal IPxPortfolioServiceEvents_SinkHelper()
        {
            // Starts with no cookie and no handler until the provider advises it.
            this.m_dwCookie = 0;
            this.m_PortfolioServiceUpdateDelegate = null;
        }
    }
}
