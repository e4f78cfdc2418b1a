/*
 * Bridges COM connection-point events from several service objects to .NET delegates. A sink
 * helper implements one events interface and forwards each callback to the delegate it holds. An
 * event provider manages subscriptions through its add_ and remove_ methods. Adding a handler
 * resolves the connection point on first use, creates one sink per handler, advises it, and stores
 * it with its cookie in a list. Removing finds the first sink whose delegate equals the handler,
 * unadvises it, and releases the connection point once the list is empty. Both paths lock the
 * provider instance, so add and remove calls on one provider run one at a time.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Interop.DataEngine
{
    // Wrapper class for event provider
    #region IPxPortfolioServiceEvents_EventProvider class
    internal sealed partial class IPxPortfolioServiceEvents_EventProvider : IPxPortfolioServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// Subscribes one handler. Every call creates a separate sink and a separate COM advise,
        /// even when the same handler was added before. Adding a handler twice therefore yields two
        /// sinks and two cookies, and the handler runs twice per event until it is removed twice.
        /// </summary>
        public void add_PortfolioServiceUpdate(IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler prPxPortfolioServiceEvents_PortfolioServiceUpdateHandler)
        {

            // Locks on the provider instance itself. This makes lazy initialisation, advising and
            // the list update one step relative to other add and remove calls on this provider.
            // The finally block releases the lock even if Init or Advise throws.
            Monitor.Enter(this);
            try
            {
                // The connection point is null before the first subscription and again after the
                // last one was removed. So this re-runs Init whenever the provider goes from no
                // subscribers to one, which also creates a fresh sink list.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // The sink is the object the COM source calls back. It carries only the delegate
                // for this one event.
                IPxPortfolioServiceEvents_SinkHelper sinkHelper = new IPxPortfolioServiceEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the sink with the source and returns the cookie that identifies
                // this registration to Unadvise. If Advise throws, the sink is never added to the
                // list, but the connection point set up by Init stays in place.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is stored on the sink so that remove can unadvise exactly this
                // registration and no other.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_PortfolioServiceUpdateDelegate = prPxPortfolioServiceEvents_PortfolioServiceUpdateHandler;
                // The list holds the sink for the lifetime of the subscription. It is the only
                // record that remove searches.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one registration of the handler, matched by delegate equality. Removing a
        /// handler that was never added changes nothing, and so does calling this before any add.
        /// </summary>
        public void remove_PortfolioServiceUpdate(IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler prPxPortfolioServiceEvents_PortfolioServiceUpdateHandler)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null before the first add and after the last remove, so in those
                // states there is nothing to search.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is read once. That is sound only because the loop stops right after
                    // its single RemoveAt, so it never indexes past the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxPortfolioServiceEvents_SinkHelper sinkHelper = (IPxPortfolioServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Delegate Equals compares target and method, so a new delegate built from
                        // the same method and object as the subscribed one still matches. Only the
                        // first matching sink is removed. If a handler was added twice, one remove
                        // leaves the second sink advised and still calling it.
                        if ((sinkHelper.m_PortfolioServiceUpdateDelegate != null) && sinkHelper.m_PortfolioServiceUpdateDelegate.Equals(prPxPortfolioServiceEvents_PortfolioServiceUpdateHandler))
                        {
                            // The sink leaves the list before Unadvise runs. If Unadvise throws,
                            // the sink stays out of the list and the finally block still releases
                            // the lock.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count was taken before the removal, so 1 means the list is now
                            // empty. Example: with one subscriber, count is 1; that sink is
                            // removed and unadvised. The connection point is then released and
                            // both fields reset, so the next add starts over with Init.
                            if (count == 1)
                            {
                                // ReleaseComObject drops the wrapper's reference to the connection
                                // point. The field is cleared right after, so no later call
                                // reaches the released wrapper.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Exits after the first match. Continuing would compare indexes
                            // against the stale count taken before RemoveAt.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Resolves the connection point for this provider's events interface from the source
        /// object and starts an empty sink list. It is called only from add methods, under the
        /// lock, while the connection point is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The sixteen bytes form the interface identifier handed to FindConnectionPoint. The
            // source returns the connection point it registered under this identifier.
            Guid eventsGuid = new Guid(new byte[] {
            214,
            197,
            209,
            216,
            173,
            31,
            218,
            70,
            179,
            214,
            186,
            156,
            207,
            80,
            185,
            7});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            // The point is kept for every Advise and Unadvise call until the last subscriber
            // leaves.
            this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            // The list is created here rather than in the constructor. A provider with no
            // subscribers therefore holds neither a list nor a connection point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Takes the source object and keeps it only through a weak reference. The cast throws
        /// InvalidCastException if the object does not implement IConnectionPointContainer. Nothing
        /// is looked up until the first add.
        /// </summary>
        public IPxPortfolioServiceEvents_EventProvider(object RCWconnectionPointContainer)
        {
            // This is a short weak reference, so the provider itself does not keep the source
            // alive. Init depends on some other reference keeping the source reachable.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWconnectionPointContainer, false);
        }

        /// IDisposable::Dispose()

        public void Dispose()
        {
            // Cleanup runs before finalization is suppressed. If Cleanup throws, SuppressFinalize
            // is never reached and the instance stays eligible for finalization.
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Weak link to the event source, read only by Init.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sinks for all current subscriptions of every event this provider exposes, in the order
        /// they were added. Null when there are none.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The single connection point shared by every sink of this provider. Null whenever no
        /// subscription is active.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

    }
    #endregion


    // Class that captures .NET delegates for COM events sent to coclass
    // interface IPxFileTransferServiceEvents
    #region IPxFileTransferServiceEvents_SinkHelper class
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxFileTransferServiceEvents_SinkHelper : IPxFileTransferServiceEvents
    {
        // Default constructor; populates the delegates and dispatch ID fields with default values.

        internal IPxFileTransferServiceEvents_SinkHelper()
        {
            // Each sink starts with no cookie and no delegates. The provider then sets the cookie
            // and exactly one delegate, so a sink answers only the event it was created for.
            this.m_dwCookie = 0;
            this.m_DownloadFileCompleteDelegate = null;
            this.m_UploadFileCompleteDelegate = null;
        }

        // Implementation of method IPxFileTransferServiceEvents::DownloadFileComplete

        public void DownloadFileComplete(FileTransferStatus ftsnStatus, string bstrErrorMessage)
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_DownloadFileCompleteDelegate)
            {
                // Runs the handler synchronously on the thread that delivered the COM call. An
                // exception from the handler propagates out of this method to that caller.
                this.m_DownloadFileCompleteDelegate(ftsnStatus, bstrErrorMessage);
                return;
            }
        }

        // Implementation of method IPxFileTransferServiceEvents::UploadFileComplete

        public void UploadFileComplete(FileTransferStatus ftsnStatus, string bstrErrorMessage)
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_UploadFileCompleteDelegate)
            {
                // A sink created for download completion has a null upload delegate, so if it
                // receives this call nothing runs.
                this.m_UploadFileCompleteDelegate(ftsnStatus, bstrErrorMessage);
                return;
            }
        }

        // Storage for dispatch ID, client-side delegates

        public IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler m_DownloadFileCompleteDelegate;
        /// <summary>
        /// Set only by add_UploadFileComplete; remove_UploadFileComplete matches against this field
        /// alone.
        /// </summary>
        public IPxFileTransferServiceEvents_UploadFileCompleteEventHandler m_UploadFileCompleteDelegate;

        /// <summary>
        /// Cookie returned by Advise, zero until the provider stores it. The provider passes it to
        /// Unadvise when the subscription ends.
        /// </summary>
        public int m_dwCookie;
    }
    #endregion


    // Wrapper class for event provider
    #region IPxFileTransferServiceEvents_EventProvider class
    internal sealed partial class IPxFileTransferServiceEvents_EventProvider : IPxFileTransferServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// Subscribes to download completion. A new sink holding only the download delegate is
        /// advised on the shared connection point, which is resolved lazily on first use. Download
        /// and upload sinks live in the same list, so the connection point stays alive while either
        /// kind has a subscriber.
        /// </summary>
        public void add_DownloadFileComplete(IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler prPxFileTransferServiceEvents_DownloadFileCompleteHandler)
        {

            Monitor.Enter(this);
            try
            {
                // Whichever of the two add methods runs first on an idle provider performs the
                // lookup. The other one reuses the connection point it set.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxFileTransferServiceEvents_SinkHelper sinkHelper = new IPxFileTransferServiceEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DownloadFileCompleteDelegate = prPxFileTransferServiceEvents_DownloadFileCompleteHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks only at download delegates, so a sink created by add_UploadFileComplete is never
        /// matched here. Example: with one download sink and one upload sink, count is 2. Removing
        /// the download handler unadvises its sink but leaves the connection point in place for the
        /// upload sink.
        /// </summary>
        public void remove_DownloadFileComplete(IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler prPxFileTransferServiceEvents_DownloadFileCompleteHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxFileTransferServiceEvents_SinkHelper sinkHelper = (IPxFileTransferServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_DownloadFileCompleteDelegate != null) && sinkHelper.m_DownloadFileCompleteDelegate.Equals(prPxFileTransferServiceEvents_DownloadFileCompleteHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count covers upload sinks too. It is 1 only when the download
                            // sink being removed was the last sink of any kind.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_DownloadFileComplete, but the upload delegate is stored, so the new
        /// sink forwards only UploadFileComplete.
        /// </summary>
        public void add_UploadFileComplete(IPxFileTransferServiceEvents_UploadFileCompleteEventHandler prPxFileTransferServiceEvents_UploadFileCompleteHandler)
        {

            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxFileTransferServiceEvents_SinkHelper sinkHelper = new IPxFileTransferServiceEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_UploadFileCompleteDelegate = prPxFileTransferServiceEvents_UploadFileCompleteHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as remove_DownloadFileComplete, but the match is on the upload delegate.
        /// </summary>
        public void remove_UploadFileComplete(IPxFileTransferServiceEvents_UploadFileCompleteEventHandler prPxFileTransferServiceEvents_UploadFileCompleteHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxFileTransferServiceEvents_SinkHelper sinkHelper = (IPxFileTransferServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_UploadFileCompleteDelegate != null) && sinkHelper.m_UploadFileCompleteDelegate.Equals(prPxFileTransferServiceEvents_UploadFileCompleteHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise uses the cookie saved by the add that created this sink, so
                            // only that one registration ends.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same lookup as the other providers' Init, using the identifier of this provider's events
        /// interface. Either add method runs it when no subscription is active.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid eventsGuid = new Guid(new byte[] {
            111,
            244,
            28,
            126,
            89,
            164,
            42,
            79,
            137,
            198,
            110,
            170,
            180,
            24,
            255,
            112});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the source weakly. Neither event is subscribed until one of the add methods is
        /// called.
        /// </summary>
        public IPxFileTransferServiceEvents_EventProvider(object RCWconnectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWconnectionPointContainer, false);
        }

        /// IDisposable::Dispose()

        public void Dispose()
        {
            // Same disposal order as the other providers: Cleanup first, then finalization is
            // suppressed.
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds download and upload sinks together. Which event a sink serves is known only from
        /// which delegate field is non-null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

    }
    #endregion


    // Class that captures .NET delegates for COM events sent to coclass
    // interface IPxMetricsServiceEvents
    #region IPxMetricsServiceEvents_SinkHelper class
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxMetricsServiceEvents_SinkHelper : IPxMetricsServiceEvents
    {
        // Default constructor; populates the delegates and dispatch ID fields with default values.

        internal IPxMetricsServiceEvents_SinkHelper()
        {
            // Starts unsubscribed. The provider sets the cookie and the delegate after Advise
            // returns.
            this.m_dwCookie = 0;
            this.m_MetricsServiceUpdateDelegate = null;
        }

        // Implementation of method IPxMetricsServiceEvents::MetricsServiceUpdate

        public void MetricsServiceUpdate(MetricsNotify epnNotify)
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_MetricsServiceUpdateDelegate)
            {
                // Passes the notification value to the handler unchanged.
                this.m_MetricsServiceUpdateDelegate(epnNotify);
                return;
            }
        }

        // Storage for dispatch ID, client-side delegates

        public IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler m_MetricsServiceUpdateDelegate;

        /// <summary>
        /// Cookie identifying this sink's registration on the connection point, used by
        /// remove_MetricsServiceUpdate.
        /// </summary>
        public int m_dwCookie;
    }
    #endregion


    // Wrapper class for event provider
    #region IPxMetricsServiceEvents_EventProvider class
    internal sealed partial class IPxMetricsServiceEvents_EventProvider : IPxMetricsServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// One sink per call. Three adds give three advises on the same connection point and three
        /// handler calls per update, whether or not the handlers are equal.
        /// </summary>
        public void add_MetricsServiceUpdate(IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler prPxMetricsServiceEvents_MetricsServiceUpdateHandler)
        {

            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxMetricsServiceEvents_SinkHelper sinkHelper = new IPxMetricsServiceEvents_SinkHelper();
                int cookie = 0;
                // The source can reach the sink only through this registration. Until Advise
                // returns, the sink is not connected.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MetricsServiceUpdateDelegate = prPxMetricsServiceEvents_MetricsServiceUpdateHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink whose delegate equals the handler. If that sink was the only one,
        /// the connection point is released and the provider returns to its initial empty state.
        /// </summary>
        public void remove_MetricsServiceUpdate(IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler prPxMetricsServiceEvents_MetricsServiceUpdateHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxMetricsServiceEvents_SinkHelper sinkHelper = (IPxMetricsServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_MetricsServiceUpdateDelegate != null) && sinkHelper.m_MetricsServiceUpdateDelegate.Equals(prPxMetricsServiceEvents_MetricsServiceUpdateHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise runs on the connection point that is still held. The
                            // release below happens only after it returns.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Identifier of this provider's events interface, passed by reference as
            // FindConnectionPoint requires.
            Guid eventsGuid = new Guid(new byte[] {
            3,
            119,
            190,
            72,
            64,
            243,
            194,
            77,
            136,
            206,
            6,
            220,
            101,
            10,
            8,
            83});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the source weakly. The connection point is looked up on the first
        /// add_MetricsServiceUpdate.
        /// </summary>
        public IPxMetricsServiceEvents_EventProvider(object RCWconnectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWconnectionPointContainer, false);
        }

        /// IDisposable::Dispose()

        public void Dispose()
        {
            // Cleanup first, then finalization is suppressed, as in the other providers.
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

    }
    #endregion


    // Class that captures .NET delegates for COM events sent to coclass
    // interface IPxInstantMessageServiceEvents
    #region IPxInstantMessageServiceEvents_SinkHelper class
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxInstantMessageServiceEvents_SinkHelper : IPxInstantMessageServiceEvents
    {
        // Default constructor; populates the delegates and dispatch ID fields with default values.

        internal IPxInstantMessageServiceEvents_SinkHelper()
        {
            // One delegate field per event of the interface. The provider fills in just one per
            // sink.
            this.m_dwCookie = 0;
            this.m_IMStatusChangeDelegate = null;
            this.m_VoipStatusChangeDelegate = null;
            this.m_VoipPhoneNumberDelegate = null;
        }

        // Implementation of method IPxInstantMessageServiceEvents::IMStatusChange

        public void IMStatusChange(sbyte nOldStatus, sbyte nNewStatus, uint uiTimeOfChange)
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_IMStatusChangeDelegate)
            {
                // Forwards both status values and the time value exactly as received; this code
                // does not interpret them.
                this.m_IMStatusChangeDelegate(nOldStatus, nNewStatus, uiTimeOfChange);
                return;
            }
        }

        // Implementation of method IPxInstantMessageServiceEvents::VoipStatusChange

        public void VoipStatusChange(sbyte nOldStatus, sbyte nNewStatus, uint uiTimeOfChange)
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_VoipStatusChangeDelegate)
            {
                // Same forwarding as IMStatusChange, through the separate VOIP delegate. A sink
                // advised for IM status changes ignores this call.
                this.m_VoipStatusChangeDelegate(nOldStatus, nNewStatus, uiTimeOfChange);
                return;
            }
        }

        // Implementation of method IPxInstantMessageServiceEvents::VoipPhoneNumber

        public void VoipPhoneNumber(string bstrVoipPhone)
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_VoipPhoneNumberDelegate)
            {
                // The phone number string is handed to the handler as received, null included,
                // with no checks here.
                this.m_VoipPhoneNumberDelegate(bstrVoipPhone);
                return;
            }
        }

        // Storage for dispatch ID, client-side delegates

        public IPxInstantMessageServiceEvents_IMStatusChangeEventHandler m_IMStatusChangeDelegate;
        public IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler m_VoipStatusChangeDelegate;
        public IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler m_VoipPhoneNumberDelegate;

        /// <summary>
        /// Cookie from Advise. remove uses it whichever of the three events the sink serves.
        /// </summary>
        public int m_dwCookie;
    }
    #endregion


    // Wrapper class for event provider
    #region IPxInstantMessageServiceEvents_EventProvider class
    internal sealed partial class IPxInstantMessageServiceEvents_EventProvider : IPxInstantMessageServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// All three events share one connection point and one list. Each add creates a sink
        /// holding only its own event's delegate.
        /// </summary>
        public void add_IMStatusChange(IPxInstantMessageServiceEvents_IMStatusChangeEventHandler prPxInstantMessageServiceEvents_IMStatusChangeHandler)
        {

            Monitor.Enter(this);
            try
            {
                // The first add for any of the three events triggers Init. Later adds for any of
                // them reuse the same connection point.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxInstantMessageServiceEvents_SinkHelper sinkHelper = new IPxInstantMessageServiceEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_IMStatusChangeDelegate = prPxInstantMessageServiceEvents_IMStatusChangeHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only IM status delegates. The same method subscribed as a VOIP status handler is
        /// left in place.
        /// </summary>
        public void remove_IMStatusChange(IPxInstantMessageServiceEvents_IMStatusChangeEventHandler prPxInstantMessageServiceEvents_IMStatusChangeHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxInstantMessageServiceEvents_SinkHelper sinkHelper = (IPxInstantMessageServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_IMStatusChangeDelegate != null) && sinkHelper.m_IMStatusChangeDelegate.Equals(prPxInstantMessageServiceEvents_IMStatusChangeHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count covers sinks for all three events. Release happens only
                            // when this sink was the last of them.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_IMStatusChange, but the new sink carries only the VOIP status
        /// delegate.
        /// </summary>
        public void add_VoipStatusChange(IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler prPxInstantMessageServiceEvents_VoipStatusChangeHandler)
        {

            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxInstantMessageServiceEvents_SinkHelper sinkHelper = new IPxInstantMessageServiceEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VoipStatusChangeDelegate = prPxInstantMessageServiceEvents_VoipStatusChangeHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only VOIP status delegates. If the handler is not found, the list and the
        /// connection point stay as they were.
        /// </summary>
        public void remove_VoipStatusChange(IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler prPxInstantMessageServiceEvents_VoipStatusChangeHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxInstantMessageServiceEvents_SinkHelper sinkHelper = (IPxInstantMessageServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_VoipStatusChangeDelegate != null) && sinkHelper.m_VoipStatusChangeDelegate.Equals(prPxInstantMessageServiceEvents_VoipStatusChangeHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other adds, but the new sink forwards only VoipPhoneNumber.
        /// </summary>
        public void add_VoipPhoneNumber(IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler prPxInstantMessageServiceEvents_VoipPhoneNumberHandler)
        {

            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxInstantMessageServiceEvents_SinkHelper sinkHelper = new IPxInstantMessageServiceEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VoipPhoneNumberDelegate = prPxInstantMessageServiceEvents_VoipPhoneNumberHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only phone-number delegates. The list-empty check below still counts sinks for
        /// all three events.
        /// </summary>
        public void remove_VoipPhoneNumber(IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler prPxInstantMessageServiceEvents_VoipPhoneNumberHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxInstantMessageServiceEvents_SinkHelper sinkHelper = (IPxInstantMessageServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_VoipPhoneNumberDelegate != null) && sinkHelper.m_VoipPhoneNumberDelegate.Equals(prPxInstantMessageServiceEvents_VoipPhoneNumberHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                Monitor.Exit(this);
            }
        }

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Identifier of this provider's events interface, used to pick its connection point
            // from the source.
            Guid eventsGuid = new Guid(new byte[] {
            149,
            242,
            250,
            77,
            64,
            168,
            53,
            68,
            148,
            192,
            55,
            220,
            188,
            18,
            53,
            152});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the source weakly. None of the three events is connected until its first add.
        /// </summary>
        public IPxInstantMessageServiceEvents_EventProvider(object RCWconnectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWconnectionPointContainer, false);
        }

        /// IDisposable::Dispose()

        public void Dispose()
        {
            // Cleanup first, then finalization is suppressed.
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sinks for IM status, VOIP status and phone-number subscriptions together, in the order
        /// they were added.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

    }
    #endregion


    // Class that captures .NET delegates for COM events sent to coclass
    // interface IPxActivateToolServiceEvents
    #region IPxActivateToolServiceEvents_SinkHelper class
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxActivateToolServiceEvents_SinkHelper : IPxActivateToolServiceEvents
    {
        // Default constructor; populates the delegates and dispatch ID fields with default values.

        internal IPxActivateToolServiceEvents_SinkHelper()
        {
            // Starts with no cookie and no delegate. A sink built without a later assignment
            // ignores every InvokeHelper call.
            this.m_dwCookie = 0;
            this.m_InvokeHelperDelegate = null;
        }

        // Implementation of method IPxActivateToolServiceEvents::InvokeHelper

        public void InvokeHelper(string bstrActionId, short iParams, IPxComDictionary pcdParams, bool bLookup)
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_InvokeHelperDelegate)
            {
                // Passes the action identifier, the short value, the dictionary and the lookup
                // flag to the handler in that order, as received.
                this.m_InvokeHelperDelegate(bstrActionId, iParams, pcdParams, bLookup);
                return;
            }
        }

        // Storage for dispatch ID, client-side delegates

        public IPxActivateToolServiceEvents_InvokeHelperEventHandler m_InvokeHelperDelegate;

        /// <summary>
        /// Cookie for the single registration this sink represents.
        /// </summary>
        public int m_dwCookie;
    }
    #endregion


    // Wrapper class for event provider
    #region IPxActivateToolServiceEvents_EventProvider class
    internal sealed partial class IPxActivateToolServiceEvents_EventProvider : IPxActivateToolServiceEvents_Event, IDisposable
    {
        /// <summary>
        /// Subscribes one handler with its own sink and advise. The connection point is resolved
        /// lazily when none is held.
        /// </summary>
        public void add_InvokeHelper(IPxActivateToolServiceEvents_InvokeHelperEventHandler prPxActivateToolServiceEvents_InvokeHelperHandler)
        {

            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxActivateToolServiceEvents_SinkHelper sinkHelper = new IPxActivateToolServiceEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_InvokeHelperDelegate = prPxActivateToolServiceEvents_InvokeHelperHandler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink whose delegate equals the handler. If it was the last sink, the
        /// connection point is released.
        /// </summary>
        public void remove_InvokeHelper(IPxActivateToolServiceEvents_InvokeHelperEventHandler prPxActivateToolServiceEvents_InvokeHelperHandler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IPxActivateToolServiceEvents_SinkHelper sinkHelper = (IPxActivateToolServiceEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_InvokeHelperDelegate != null) && sinkHelper.m_InvokeHelperDelegate.Equals(prPxActivateToolServiceEvents_InvokeHelperHandler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after one removal, so a handler added twice needs two removes.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Resolves the connection point and creates the sink list. It runs again after a full
        /// unsubscribe if a new handler is added.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid eventsGuid = new Guid(new byte[] {
            69,
            60,
            147,
            173,
            45,
            228,
            28,
            73,
            186,
            4,
            114,
            35,
            101,
            235,
            40,
            62});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the source weakly. Nothing is advised until add_InvokeHelper is called.
        /// </summary>
        public IPxActivateToolServiceEvents_EventProvider(object RCWconnectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWconnectionPointContainer, false);
        }

        /// IDisposable::Dispose()

        public void Dispose()
        {
            // Cleanup first, then finalization is suppressed.
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

    }
    #endregion


    // Class that captures .NET delegates for COM events sent to coclass
    // interface IPxCurrencyDetailServiceEvents
    #region IPxCurrencyDetailServiceEvents_SinkHelper class
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxCurrencyDetailServiceEvents_SinkHelper : IPxCurrencyDetailServiceEvents
    {
        // Default constructor; populates the delegates and dispatch ID fields with default values.

        internal IPxCurrencyDetailServiceEvents_SinkHelper()
        {
            // Starts with no cookie and no delegate.
            this.m_dwCookie = 0;
            this.m_CurrencyTableUpdateDelegate = null;
        }

        // Implementation of method IPxCurrencyDetailServiceEvents::CurrencyTableUpdate

        public void CurrencyTableUpdate()
        {
            // If the delegate was set by the client, invoke the client's event handler

            if (null != this.m_CurrencyTableUpdateDelegate)
            {
                // The event carries no arguments, so the handler receives only the signal that it
                // happened.
                this.m_CurrencyTableUpdateDelegate();
                return;
            }
        }

        // Storage for dispatch ID, client-side delegates

        public IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler m_CurrencyTableUpdateDelegate;

        /// <summary>
        /// Cookie from Advise for this sink's registration.
        /// </summary>
        public int m_dwCookie;
    }
    #endregion
}
