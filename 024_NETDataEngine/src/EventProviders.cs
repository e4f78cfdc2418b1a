/*
 * Exposes COM connection-point events to .NET subscribers and tears those connections down when a
 * provider is finalized. Each provider class implements its _Event interface explicitly, so a
 * handler added or removed through that interface goes straight to the class's add_ or remove_
 * method for that event. Two fields hold the state the teardown depends on: m_ConnectionPoint, the
 * point the sinks were advised on, and m_aEventSinkHelpers, the helpers whose m_dwCookie values
 * identify those advisories. Cleanup unadvises the cookies before it releases the connection
 * point, then nulls both fields, and the null connection point makes every later call return at
 * once.
 */
namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;

    // The events of each provider's _Event interface, joined to its add_/remove_ methods, and,
    // where Dispose finalizes, the cleanup the finalizer runs: every sink still advised is
    // unadvised and the connection point released.
    internal sealed partial class IPxAccountServiceEvents_EventProvider
    {
        /// <summary>
        /// These are explicit interface implementations, so the class has no public
        /// AccountListUpdated member; a subscriber needs a reference typed as
        /// IPxAccountServiceEvents_Event. The accessor is a single forwarding call, so `+=` with
        /// handler h runs add_AccountListUpdated(h) and `-=` runs remove_AccountListUpdated(h),
        /// with nothing added in between.
        /// </summary>
        event IPxAccountServiceEvents_AccountListUpdatedEventHandler IPxAccountServiceEvents_Event.AccountListUpdated { add { add_AccountListUpdated(value); } remove { remove_AccountListUpdated(value); } }
        event IPxAccountServiceEvents_NewAccountReceivedEventHandler IPxAccountServiceEvents_Event.NewAccountReceived { add { add_NewAccountReceived(value); } remove { remove_NewAccountReceived(value); } }
        event IPxAccountServiceEvents_NoAccountsEventHandler IPxAccountServiceEvents_Event.NoAccounts { add { add_NoAccounts(value); } remove { remove_NoAccounts(value); } }
        /// <summary>
        /// The mapping is one to one: RequestFailed forwards only to add_RequestFailed and
        /// remove_RequestFailed, never to another event's methods. The same holds for each of the
        /// five events in this class.
        /// </summary>
        event IPxAccountServiceEvents_RequestFailedEventHandler IPxAccountServiceEvents_Event.RequestFailed { add { add_RequestFailed(value); } remove { remove_RequestFailed(value); } }
        event IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler IPxAccountServiceEvents_Event.AccountDisplayColumnNameChanged { add { add_AccountDisplayColumnNameChanged(value); } remove { remove_AccountDisplayColumnNameChanged(value); } }

        /// <summary>
        /// The finalizer runs on the runtime's finalizer thread at a time the collector picks, so
        /// this Cleanup can run long after the last subscriber has gone. It only delegates, so the
        /// teardown rules all live in Cleanup.
        /// </summary>
        ~IPxAccountServiceEvents_EventProvider()
        {
            Cleanup();
        }

        /// <summary>
        /// Cleanup works in a fixed order: it unadvises each sink through the connection point,
        /// then releases the connection point, then clears both fields. Unadvise is a call made
        /// through the connection point, so reversing the first two steps would call through an
        /// object that has already been released.
        /// </summary>
        private void Cleanup()
        {
            // Locking on the instance makes the null check and the clearing at the end one step
            // for any other code that locks this object. Without it, two callers could both pass
            // the check and unadvise the same cookies twice.
            lock (this)
            {
                // A null connection point means either that teardown already ran or that no
                // connection was ever made. A second call, such as the finalizer after an earlier
                // teardown, returns here without touching the sink list, and the lock statement
                // still releases its monitor on this return.
                if (m_ConnectionPoint == null)
                    return;
                // One try block covers both the loop and the release. If Unadvise throws for the
                // second of three sinks, the third sink is not unadvised and ReleaseComObject is
                // not reached. Control still falls through to the field reset below.
                try
                {
                    // Each sink helper holds the cookie its advise call produced. With three
                    // helpers holding cookies 1, 2 and 3, this loop issues Unadvise(1),
                    // Unadvise(2) and Unadvise(3) in list order. If m_aEventSinkHelpers is null
                    // here, foreach throws NullReferenceException and the catch absorbs it.
                    foreach (IPxAccountServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // ReleaseComObject decrements the reference count of the runtime callable
                    // wrapper around the connection point. It runs once, after the last cookie has
                    // been unadvised.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Both fields are cleared whether or not the try block finished. That lets the
                // early return above guard every later call, and the sink helpers are no longer
                // reachable from this provider.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxActivateToolServiceEvents_EventProvider
    {
        /// <summary>
        /// InvokeHelper is the only event this provider joins, and it is reachable only through
        /// IPxActivateToolServiceEvents_Event. Subscribing and unsubscribing pass the delegate
        /// unchanged to add_InvokeHelper and remove_InvokeHelper.
        /// </summary>
        event IPxActivateToolServiceEvents_InvokeHelperEventHandler IPxActivateToolServiceEvents_Event.InvokeHelper { add { add_InvokeHelper(value); } remove { remove_InvokeHelper(value); } }

        /// <summary>
        /// Finalization is the trigger for the teardown below. Nothing in this class calls Cleanup
        /// from a public member.
        /// </summary>
        ~IPxActivateToolServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // The monitor is taken on the provider object itself, so any other code that locks the
            // same instance waits until the connection point and sink list have been cleared.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // With a single event there may still be several sink helpers, one per
                    // advisory, and each one's m_dwCookie is unadvised in turn.
                    foreach (IPxActivateToolServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // An exception thrown by ReleaseComObject itself, for example
                    // ArgumentException when the object is not a COM object, is swallowed by the
                    // empty catch like any Unadvise failure.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Clearing the connection point is what makes Cleanup idempotent: a second call
                // stops at the null check and never reaches Unadvise or ReleaseComObject again.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxAlertServiceEvents_EventProvider
    {
        /// <summary>
        /// Four alert events forward to their own add_ and remove_ pairs. Adding a handler to
        /// AlertReceived runs add_AlertReceived only, and none of the other three pairs.
        /// </summary>
        event IPxAlertServiceEvents_AlertsTableUpdateEventHandler IPxAlertServiceEvents_Event.AlertsTableUpdate { add { add_AlertsTableUpdate(value); } remove { remove_AlertsTableUpdate(value); } }
        event IPxAlertServiceEvents_AlertStatusUpdateEventHandler IPxAlertServiceEvents_Event.AlertStatusUpdate { add { add_AlertStatusUpdate(value); } remove { remove_AlertStatusUpdate(value); } }
        event IPxAlertServiceEvents_AlertEMSUpdateEventHandler IPxAlertServiceEvents_Event.AlertEMSUpdate { add { add_AlertEMSUpdate(value); } remove { remove_AlertEMSUpdate(value); } }
        event IPxAlertServiceEvents_AlertReceivedEventHandler IPxAlertServiceEvents_Event.AlertReceived { add { add_AlertReceived(value); } remove { remove_AlertReceived(value); } }

        /// <summary>
        /// Cleanup runs from here and from nowhere else in this class, so the alert connection is
        /// torn down only when the collector finalizes the provider.
        /// </summary>
        ~IPxAlertServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // When there is no connection point the method returns before the try block, so an
                // empty provider costs only the lock and this check.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Cookies are unadvised in the order the sink list holds them. An empty list
                    // skips the loop and goes straight to the release.
                    foreach (IPxAlertServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // Moving this release before the loop would leave the Unadvise calls going
                    // through a released connection point. Those failures would be swallowed
                    // silently and the sinks would never be unadvised.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // This reset sits outside the try, so it runs even after a swallowed exception and
                // the provider is always left in its cleaned-up state.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxAssetTrackerAccountServiceEvents_EventProvider
    {
        /// <summary>
        /// The seven events in this class each forward to a same-named add_ and remove_ pair.
        /// ATAccountUpdated and ATAccountUpdateFailed, for instance, stay separate even though
        /// their names are close.
        /// </summary>
        event IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountAdded { add { add_ATAccountAdded(value); } remove { remove_ATAccountAdded(value); } }
        event IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountDeleted { add { add_ATAccountDeleted(value); } remove { remove_ATAccountDeleted(value); } }
        event IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountUpdated { add { add_ATAccountUpdated(value); } remove { remove_ATAccountUpdated(value); } }
        event IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler IPxAssetTrackerAccountServiceEvents_Event.PxAccountUpdated { add { add_PxAccountUpdated(value); } remove { remove_PxAccountUpdated(value); } }
        event IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountUpdateFailed { add { add_ATAccountUpdateFailed(value); } remove { remove_ATAccountUpdateFailed(value); } }
        event IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler IPxAssetTrackerAccountServiceEvents_Event.TransactionAdded { add { add_TransactionAdded(value); } remove { remove_TransactionAdded(value); } }
        event IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler IPxAssetTrackerAccountServiceEvents_Event.TransactionAddFailed { add { add_TransactionAddFailed(value); } remove { remove_TransactionAddFailed(value); } }

        /// <summary>
        /// Because finalizers run in no defined order relative to one another, this provider's
        /// teardown is independent of when the other providers in this namespace are finalized.
        /// </summary>
        ~IPxAssetTrackerAccountServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // The lock keeps a concurrent locker on this instance from seeing the sink list while
            // it is half enumerated or half cleared.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // The loop variable has the sink helper type of this provider, and only its
                    // m_dwCookie is read. The helper objects are otherwise left as they are.
                    foreach (IPxAssetTrackerAccountServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // Without the catch below, an exception from this release or from Unadvise
                    // would escape the finalizer. An unhandled exception on the finalizer thread
                    // terminates the process in .NET.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // After both fields are null, the connection point wrapper and the sink helpers
                // can be collected once nothing else refers to them.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxBalancesServiceEvents_EventProvider
    {
        /// <summary>
        /// Nine balance events, success and failure ones alike, go through the same forwarding
        /// pattern. OnRTBalancesFailed is a name like any other here: its accessors call
        /// add_OnRTBalancesFailed and remove_OnRTBalancesFailed.
        /// </summary>
        event IPxBalancesServiceEvents_BalancesTableUpdateEventHandler IPxBalancesServiceEvents_Event.BalancesTableUpdate { add { add_BalancesTableUpdate(value); } remove { remove_BalancesTableUpdate(value); } }
        event IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler IPxBalancesServiceEvents_Event.RealTimeBalancesUpdate { add { add_RealTimeBalancesUpdate(value); } remove { remove_RealTimeBalancesUpdate(value); } }
        event IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler IPxBalancesServiceEvents_Event.IntradayAndRealTimeBalancesUpdate { add { add_IntradayAndRealTimeBalancesUpdate(value); } remove { remove_IntradayAndRealTimeBalancesUpdate(value); } }
        event IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler IPxBalancesServiceEvents_Event.RefershBrowserBalance { add { add_RefershBrowserBalance(value); } remove { remove_RefershBrowserBalance(value); } }
        event IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler IPxBalancesServiceEvents_Event.BalancesBDTUpdate { add { add_BalancesBDTUpdate(value); } remove { remove_BalancesBDTUpdate(value); } }
        event IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler IPxBalancesServiceEvents_Event.MultiMarginBalanceUpdate { add { add_MultiMarginBalanceUpdate(value); } remove { remove_MultiMarginBalanceUpdate(value); } }
        event IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler IPxBalancesServiceEvents_Event.QuickBalancesUpdate { add { add_QuickBalancesUpdate(value); } remove { remove_QuickBalancesUpdate(value); } }
        event IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler IPxBalancesServiceEvents_Event.OnRTBalancesFailed { add { add_OnRTBalancesFailed(value); } remove { remove_OnRTBalancesFailed(value); } }
        /// <summary>
        /// QuickBalancesRequestFailed and QuickBalancesUpdate are distinct members with distinct
        /// add_ and remove_ targets, so removing a handler from one leaves the other subscribed.
        /// </summary>
        event IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler IPxBalancesServiceEvents_Event.QuickBalancesRequestFailed { add { add_QuickBalancesRequestFailed(value); } remove { remove_QuickBalancesRequestFailed(value); } }

        /// <summary>
        /// Delegating to Cleanup gives the finalizer the same locking, ordering and idempotence as
        /// every other provider in this namespace.
        /// </summary>
        ~IPxBalancesServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // Returning early here also covers a provider whose connection point was never
                // assigned. There is then nothing to unadvise or release.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // The number of Unadvise calls equals the number of helpers in the list. Five
                    // helpers mean five calls followed by one release, provided none of them
                    // throws.
                    foreach (IPxBalancesServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release happens inside the same try as the loop, so it is skipped when
                    // any Unadvise throws.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The reset runs under the lock, so the next locker already sees null and returns
                // at the check.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxChartFilterServiceEvents_EventProvider
    {
        /// <summary>
        /// ChartDataReceived and FilterDataReceived have their own accessor pairs, as do the two
        /// request-failure events. A handler must be added to each event it should hear.
        /// </summary>
        event IPxChartFilterServiceEvents_ChartDataReceivedEventHandler IPxChartFilterServiceEvents_Event.ChartDataReceived { add { add_ChartDataReceived(value); } remove { remove_ChartDataReceived(value); } }
        event IPxChartFilterServiceEvents_FilterDataReceivedEventHandler IPxChartFilterServiceEvents_Event.FilterDataReceived { add { add_FilterDataReceived(value); } remove { remove_FilterDataReceived(value); } }
        event IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler IPxChartFilterServiceEvents_Event.ChartObservationDataUpdated { add { add_ChartObservationDataUpdated(value); } remove { remove_ChartObservationDataUpdated(value); } }
        event IPxChartFilterServiceEvents_ChartRequestFailedEventHandler IPxChartFilterServiceEvents_Event.ChartRequestFailed { add { add_ChartRequestFailed(value); } remove { remove_ChartRequestFailed(value); } }
        event IPxChartFilterServiceEvents_FilterRequestFailedEventHandler IPxChartFilterServiceEvents_Event.FilterRequestFailed { add { add_FilterRequestFailed(value); } remove { remove_FilterRequestFailed(value); } }

        /// <summary>
        /// Finalization invokes the same teardown as for the other providers, with this provider's
        /// own sink helper type.
        /// </summary>
        ~IPxChartFilterServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // If the connection point is null, the sink list is not looked at, even when it is
                // non-null. A list left behind with a null connection point is simply ignored.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // The cookies identify the advisories made on this connection point only, so
                    // they are passed back to the same m_ConnectionPoint and not to any other
                    // provider's.
                    foreach (IPxChartFilterServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // After this call the wrapper's reference count is one lower. Whether the
                    // underlying COM object is freed depends on any other references to it.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The fields are nulled even when the loop stopped partway, so cookies that were
                // never unadvised are dropped together with the list.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxCurrencyDetailServiceEvents_EventProvider
    {
        /// <summary>
        /// CurrencyTableUpdate is this provider's one event, and its accessors forward the delegate
        /// unchanged.
        /// </summary>
        event IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler IPxCurrencyDetailServiceEvents_Event.CurrencyTableUpdate { add { add_CurrencyTableUpdate(value); } remove { remove_CurrencyTableUpdate(value); } }

        /// <summary>
        /// The finalizer is the entry point for this provider's teardown and passes no state to
        /// Cleanup; everything comes from the two fields.
        /// </summary>
        ~IPxCurrencyDetailServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // This check is the guard that lets Cleanup be called more than once. Only the
                // first call with a live connection point does any work.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Each helper contributes exactly one Unadvise, keyed by its m_dwCookie.
                    foreach (IPxCurrencyDetailServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // Every exception type from the loop or this release lands in the empty catch,
                    // including COM-specific ones, and none of them is logged or rethrown.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The final state is always two null fields, whatever happened in the try.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxDataEngineEvents_EventProvider
    {
        /// <summary>
        /// The engine's eight session events, from LoginComplete through LoginRequired, each map to
        /// their own add_ and remove_ method. Subscribing to LineDropped touches nothing registered
        /// for LogoutComplete.
        /// </summary>
        event IPxDataEngineEvents_LoginCompleteEventHandler IPxDataEngineEvents_Event.LoginComplete { add { add_LoginComplete(value); } remove { remove_LoginComplete(value); } }
        event IPxDataEngineEvents_LineDroppedEventHandler IPxDataEngineEvents_Event.LineDropped { add { add_LineDropped(value); } remove { remove_LineDropped(value); } }
        event IPxDataEngineEvents_CredentialsTimedoutEventHandler IPxDataEngineEvents_Event.CredentialsTimedout { add { add_CredentialsTimedout(value); } remove { remove_CredentialsTimedout(value); } }
        event IPxDataEngineEvents_RequestStartedEventHandler IPxDataEngineEvents_Event.RequestStarted { add { add_RequestStarted(value); } remove { remove_RequestStarted(value); } }
        event IPxDataEngineEvents_RequestCompleteEventHandler IPxDataEngineEvents_Event.RequestComplete { add { add_RequestComplete(value); } remove { remove_RequestComplete(value); } }
        event IPxDataEngineEvents_LogoutCompleteEventHandler IPxDataEngineEvents_Event.LogoutComplete { add { add_LogoutComplete(value); } remove { remove_LogoutComplete(value); } }
        event IPxDataEngineEvents_ConfigurationReceivedEventHandler IPxDataEngineEvents_Event.ConfigurationReceived { add { add_ConfigurationReceived(value); } remove { remove_ConfigurationReceived(value); } }
        /// <summary>
        /// LoginRequired has its own accessor pair as well, so a subscriber interested in both
        /// login events must attach a handler to each of them.
        /// </summary>
        event IPxDataEngineEvents_LoginRequiredEventHandler IPxDataEngineEvents_Event.LoginRequired { add { add_LoginRequired(value); } remove { remove_LoginRequired(value); } }

        /// <summary>
        /// The session events are unadvised only when this provider is finalized, via the same
        /// Cleanup sequence.
        /// </summary>
        ~IPxDataEngineEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // The lock is held across the Unadvise calls, so another thread locking this instance
            // blocks until every outgoing COM call here has returned or thrown.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Unadvising before the release is needed here as everywhere: each call goes
                    // through m_ConnectionPoint, which stays usable only until ReleaseComObject
                    // below.
                    foreach (IPxDataEngineEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Setting the connection point to null is also what the check at the top tests, so
                // this assignment and that check must keep using the same field.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxETFSymbolServiceEvents_EventProvider
    {
        /// <summary>
        /// ETFSymbolTableUpdate forwards to add_ETFSymbolTableUpdate and
        /// remove_ETFSymbolTableUpdate and to nothing else.
        /// </summary>
        event IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler IPxETFSymbolServiceEvents_Event.ETFSymbolTableUpdate { add { add_ETFSymbolTableUpdate(value); } remove { remove_ETFSymbolTableUpdate(value); } }

        /// <summary>
        /// Teardown for this provider begins only when the collector finalizes it.
        /// </summary>
        ~IPxETFSymbolServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // A second Cleanup, or one on a provider that never connected, stops here without
                // side effects.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // With no helpers in the list, no Unadvise is issued and only the release
                    // runs.
                    foreach (IPxETFSymbolServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release is reached only after the loop has completed without an
                    // exception.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The reset follows the try, so it also runs after a swallowed failure.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxHistoryServiceEvents_EventProvider
    {
        /// <summary>
        /// HistoryTableUpdate is joined explicitly, so it is reachable only through
        /// IPxHistoryServiceEvents_Event. Both accessors pass the delegate straight through.
        /// </summary>
        event IPxHistoryServiceEvents_HistoryTableUpdateEventHandler IPxHistoryServiceEvents_Event.HistoryTableUpdate { add { add_HistoryTableUpdate(value); } remove { remove_HistoryTableUpdate(value); } }
    }

    internal sealed partial class IPxInstantMessageServiceEvents_EventProvider
    {
        /// <summary>
        /// IMStatusChange, VoipStatusChange and VoipPhoneNumber each forward to their own add_ and
        /// remove_ pair. A handler removed from one of them stays attached to the other two.
        /// </summary>
        event IPxInstantMessageServiceEvents_IMStatusChangeEventHandler IPxInstantMessageServiceEvents_Event.IMStatusChange { add { add_IMStatusChange(value); } remove { remove_IMStatusChange(value); } }
        event IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler IPxInstantMessageServiceEvents_Event.VoipStatusChange { add { add_VoipStatusChange(value); } remove { remove_VoipStatusChange(value); } }
        event IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler IPxInstantMessageServiceEvents_Event.VoipPhoneNumber { add { add_VoipPhoneNumber(value); } remove { remove_VoipPhoneNumber(value); } }
    }

    internal sealed partial class IPxMarginCalcServiceEvents_EventProvider
    {
        /// <summary>
        /// MarginCalcServiceUpdate is this provider's only event, and it forwards to its add_ and
        /// remove_ methods.
        /// </summary>
        event IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler IPxMarginCalcServiceEvents_Event.MarginCalcServiceUpdate { add { add_MarginCalcServiceUpdate(value); } remove { remove_MarginCalcServiceUpdate(value); } }

        /// <summary>
        /// The finalizer runs Cleanup once per finalization, and Cleanup's own null check keeps any
        /// later calls from repeating the work.
        /// </summary>
        ~IPxMarginCalcServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // This null check makes the cleaned-up state permanent: nothing in this code sets
                // the connection point again.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Each cookie is handed back to the connection point that issued it, one call
                    // per helper.
                    foreach (IPxMarginCalcServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // If this release throws, the exception is swallowed and the fields below are
                    // still cleared.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Once this field is null, the wrapper is no longer referenced from this provider.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxMarginServiceEvents_EventProvider
    {
        /// <summary>
        /// The four margin events forward independently. MarginRequirementAccountUpdate and
        /// MarginRequirementAdHocUpdate each have their own pair despite the shared prefix.
        /// </summary>
        event IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler IPxMarginServiceEvents_Event.MarginCallHistoryUpdate { add { add_MarginCallHistoryUpdate(value); } remove { remove_MarginCallHistoryUpdate(value); } }
        event IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler IPxMarginServiceEvents_Event.MarginDebitInterestUpdate { add { add_MarginDebitInterestUpdate(value); } remove { remove_MarginDebitInterestUpdate(value); } }
        event IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler IPxMarginServiceEvents_Event.MarginRequirementAccountUpdate { add { add_MarginRequirementAccountUpdate(value); } remove { remove_MarginRequirementAccountUpdate(value); } }
        event IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler IPxMarginServiceEvents_Event.MarginRequirementAdHocUpdate { add { add_MarginRequirementAdHocUpdate(value); } remove { remove_MarginRequirementAdHocUpdate(value); } }

        /// <summary>
        /// The margin sinks are unadvised only from this finalizer.
        /// </summary>
        ~IPxMarginServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // Returning inside the lock is fine, because the lock statement releases the
                // monitor on every exit path.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Two helpers mean two Unadvise calls in list order, then the single release.
                    foreach (IPxMarginServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The connection point is released after its last use in the loop above, never
                    // before it.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Nulling both fields ends teardown, and any later call returns at the check
                // above.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxMetricsServiceEvents_EventProvider
    {
        /// <summary>
        /// MetricsServiceUpdate passes the delegate unchanged to add_MetricsServiceUpdate and
        /// remove_MetricsServiceUpdate.
        /// </summary>
        event IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler IPxMetricsServiceEvents_Event.MetricsServiceUpdate { add { add_MetricsServiceUpdate(value); } remove { remove_MetricsServiceUpdate(value); } }
    }

    internal sealed partial class IPxMultiLegQuoteServiceEvents_EventProvider
    {
        /// <summary>
        /// MultiLegQuoteUpdate is the single event joined here, through explicit forwarding
        /// accessors.
        /// </summary>
        event IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler IPxMultiLegQuoteServiceEvents_Event.MultiLegQuoteUpdate { add { add_MultiLegQuoteUpdate(value); } remove { remove_MultiLegQuoteUpdate(value); } }

        /// <summary>
        /// Finalization starts the multi-leg quote teardown.
        /// </summary>
        ~IPxMultiLegQuoteServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // A provider already cleaned up or never connected leaves Cleanup here.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // If enumeration fails partway, the remaining cookies are not unadvised,
                    // because the catch sits outside the loop.
                    foreach (IPxMultiLegQuoteServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // This is the only place this provider releases the connection point.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The reset runs whatever the outcome of the try.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxOrderServiceEvents_EventProvider
    {
        /// <summary>
        /// The three order events each forward separately. OrdersTableUpdate,
        /// OrdersExecutionTableUpdate and OrdersAsyncUpdate keep independent subscriber
        /// registrations through their own add_ and remove_ methods.
        /// </summary>
        event IPxOrderServiceEvents_OrdersTableUpdateEventHandler IPxOrderServiceEvents_Event.OrdersTableUpdate { add { add_OrdersTableUpdate(value); } remove { remove_OrdersTableUpdate(value); } }
        event IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler IPxOrderServiceEvents_Event.OrdersExecutionTableUpdate { add { add_OrdersExecutionTableUpdate(value); } remove { remove_OrdersExecutionTableUpdate(value); } }
        event IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler IPxOrderServiceEvents_Event.OrdersAsyncUpdate { add { add_OrdersAsyncUpdate(value); } remove { remove_OrdersAsyncUpdate(value); } }
    }

    internal sealed partial class IPxPortfolioServiceEvents_EventProvider
    {
        /// <summary>
        /// PortfolioServiceUpdate forwards to add_PortfolioServiceUpdate and
        /// remove_PortfolioServiceUpdate.
        /// </summary>
        event IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler IPxPortfolioServiceEvents_Event.PortfolioServiceUpdate { add { add_PortfolioServiceUpdate(value); } remove { remove_PortfolioServiceUpdate(value); } }

        /// <summary>
        /// The portfolio connection is torn down only when this provider is finalized.
        /// </summary>
        ~IPxPortfolioServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // The null check keeps Cleanup idempotent for this provider as well.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // One Unadvise is issued per sink helper, each with that helper's cookie.
                    foreach (IPxPortfolioServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release comes only after the loop, so the connection point is still
                    // valid for every Unadvise call.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Both fields are cleared even after a swallowed exception.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxPositionTaxLotsServiceEvents_EventProvider
    {
        /// <summary>
        /// The tax-lot table update, its failure event and the cost-basis event each have their own
        /// forwarding pair. A handler must be added to each event it should receive.
        /// </summary>
        event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler IPxPositionTaxLotsServiceEvents_Event.PositionTaxLotsTableUpdate { add { add_PositionTaxLotsTableUpdate(value); } remove { remove_PositionTaxLotsTableUpdate(value); } }
        event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler IPxPositionTaxLotsServiceEvents_Event.PositionTaxLotsTableUpdateFailed { add { add_PositionTaxLotsTableUpdateFailed(value); } remove { remove_PositionTaxLotsTableUpdateFailed(value); } }
        event IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler IPxPositionTaxLotsServiceEvents_Event.TaxLotsTableUpdateCostBasis { add { add_TaxLotsTableUpdateCostBasis(value); } remove { remove_TaxLotsTableUpdateCostBasis(value); } }

        /// <summary>
        /// This provider's finalizer reuses the common teardown sequence.
        /// </summary>
        ~IPxPositionTaxLotsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // With no connection point there is nothing to unadvise, so the method returns.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Cookies are unadvised one by one in the order the sink list keeps them.
                    foreach (IPxPositionTaxLotsServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // Any failure up to and including this release is absorbed by the catch below.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // After the reset, the null check above turns every later call into a no-op.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxPositionsServiceEvents_EventProvider
    {
        /// <summary>
        /// PositionsTableUpdate and PositionsTableUpdateFailed forward to separate add_ and remove_
        /// methods.
        /// </summary>
        event IPxPositionsServiceEvents_PositionsTableUpdateEventHandler IPxPositionsServiceEvents_Event.PositionsTableUpdate { add { add_PositionsTableUpdate(value); } remove { remove_PositionsTableUpdate(value); } }
        event IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler IPxPositionsServiceEvents_Event.PositionsTableUpdateFailed { add { add_PositionsTableUpdateFailed(value); } remove { remove_PositionsTableUpdateFailed(value); } }

        /// <summary>
        /// Teardown of the positions sinks happens on finalization.
        /// </summary>
        ~IPxPositionsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // The early return means the sink list is read only while a connection point
                // exists.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Each helper's m_dwCookie is passed to Unadvise exactly once.
                    foreach (IPxPositionsServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release runs after all sinks have been unadvised, and only if none of
                    // those calls threw.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The fields end up null in every outcome of the try.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxPreferenceServiceEvents_EventProvider
    {
        /// <summary>
        /// PreferenceTableSet and PreferenceSetException each forward the delegate unchanged to
        /// their own accessor methods.
        /// </summary>
        event IPxPreferenceServiceEvents_PreferenceTableSetEventHandler IPxPreferenceServiceEvents_Event.PreferenceTableSet { add { add_PreferenceTableSet(value); } remove { remove_PreferenceTableSet(value); } }
        event IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler IPxPreferenceServiceEvents_Event.PreferenceSetException { add { add_PreferenceSetException(value); } remove { remove_PreferenceSetException(value); } }

        /// <summary>
        /// The preference sinks are detached when the finalizer calls Cleanup.
        /// </summary>
        ~IPxPreferenceServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // A repeated call stops here once the first teardown has nulled the connection
                // point.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // An empty sink list skips straight to the release.
                    foreach (IPxPreferenceServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // Exceptions from the loop or this release do not leave Cleanup; the catch
                    // below ends them.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The reset after the try leaves this provider in its cleaned-up state.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxQuoteServiceEvents_EventProvider
    {
        /// <summary>
        /// The six quote events, including ReadyToStream and StreamingStatus, each forward to a
        /// matching add_ and remove_ method.
        /// </summary>
        event IPxQuoteServiceEvents_QuoteTableUpdateEventHandler IPxQuoteServiceEvents_Event.QuoteTableUpdate { add { add_QuoteTableUpdate(value); } remove { remove_QuoteTableUpdate(value); } }
        event IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler IPxQuoteServiceEvents_Event.QuoteTableUpdateComplete { add { add_QuoteTableUpdateComplete(value); } remove { remove_QuoteTableUpdateComplete(value); } }
        event IPxQuoteServiceEvents_ReadyToStreamEventHandler IPxQuoteServiceEvents_Event.ReadyToStream { add { add_ReadyToStream(value); } remove { remove_ReadyToStream(value); } }
        event IPxQuoteServiceEvents_StreamingStatusEventHandler IPxQuoteServiceEvents_Event.StreamingStatus { add { add_StreamingStatus(value); } remove { remove_StreamingStatus(value); } }
        event IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler IPxQuoteServiceEvents_Event.QuoteUpdateIntervalChanged { add { add_QuoteUpdateIntervalChanged(value); } remove { remove_QuoteUpdateIntervalChanged(value); } }
        /// <summary>
        /// UpdateNetStreamingBalance follows the same pattern: subscribing runs
        /// add_UpdateNetStreamingBalance with the handler.
        /// </summary>
        event IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler IPxQuoteServiceEvents_Event.UpdateNetStreamingBalance { add { add_UpdateNetStreamingBalance(value); } remove { remove_UpdateNetStreamingBalance(value); } }

        /// <summary>
        /// The quote connection is released only through this finalizer.
        /// </summary>
        ~IPxQuoteServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // The null check means the cleanup work runs at most once per connection.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // With six events there can be any number of helpers, and each one gets one
                    // Unadvise.
                    foreach (IPxQuoteServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The wrapper is released after the last Unadvise.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Clearing both fields completes the teardown, whatever happened inside the try.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxServiceEvents_EventProvider
    {
        /// <summary>
        /// onNewData forwards to add_onNewData and remove_onNewData; the lowercase name is used as
        /// it stands.
        /// </summary>
        event IPxServiceEvents_onNewDataEventHandler IPxServiceEvents_Event.onNewData { add { add_onNewData(value); } remove { remove_onNewData(value); } }

        /// <summary>
        /// Finalization triggers the teardown for this provider.
        /// </summary>
        ~IPxServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // Nothing happens past this point once the connection point is null.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Cookies go back to the connection point in list order.
                    foreach (IPxServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release sits inside the try, after the loop.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The reset runs outside the try so that it cannot be skipped.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxStreamingNewsServiceEvents_EventProvider
    {
        /// <summary>
        /// Each of the eleven news events has its own pair of forwarding accessors. Subscribing to
        /// NewsHeadlineUpdate does not subscribe to NewsHeadlinePopup or
        /// NewsHeadlineUpdateComplete.
        /// </summary>
        event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler IPxStreamingNewsServiceEvents_Event.NewsHeadlineUpdate { add { add_NewsHeadlineUpdate(value); } remove { remove_NewsHeadlineUpdate(value); } }
        event IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler IPxStreamingNewsServiceEvents_Event.NewsHeadlinePopup { add { add_NewsHeadlinePopup(value); } remove { remove_NewsHeadlinePopup(value); } }
        event IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler IPxStreamingNewsServiceEvents_Event.NewsHistoryHeadlineUpdate { add { add_NewsHistoryHeadlineUpdate(value); } remove { remove_NewsHistoryHeadlineUpdate(value); } }
        event IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler IPxStreamingNewsServiceEvents_Event.NewsStoryUpdate { add { add_NewsStoryUpdate(value); } remove { remove_NewsStoryUpdate(value); } }
        event IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler IPxStreamingNewsServiceEvents_Event.NewsStoryFailed { add { add_NewsStoryFailed(value); } remove { remove_NewsStoryFailed(value); } }
        event IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler IPxStreamingNewsServiceEvents_Event.NewsStatusUpdate { add { add_NewsStatusUpdate(value); } remove { remove_NewsStatusUpdate(value); } }
        event IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler IPxStreamingNewsServiceEvents_Event.NewsUpdateIntervalChanged { add { add_NewsUpdateIntervalChanged(value); } remove { remove_NewsUpdateIntervalChanged(value); } }
        /// <summary>
        /// SymbolTranslationSuccess and SymbolTranslationFailed are separate members, so a handler
        /// must be added to each outcome it should receive.
        /// </summary>
        event IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler IPxStreamingNewsServiceEvents_Event.SymbolTranslationSuccess { add { add_SymbolTranslationSuccess(value); } remove { remove_SymbolTranslationSuccess(value); } }
        event IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler IPxStreamingNewsServiceEvents_Event.SymbolTranslationFailed { add { add_SymbolTranslationFailed(value); } remove { remove_SymbolTranslationFailed(value); } }
        event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler IPxStreamingNewsServiceEvents_Event.NewsHeadlineUpdateComplete { add { add_NewsHeadlineUpdateComplete(value); } remove { remove_NewsHeadlineUpdateComplete(value); } }
        event IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler IPxStreamingNewsServiceEvents_Event.NewsCodeListUpdate { add { add_NewsCodeListUpdate(value); } remove { remove_NewsCodeListUpdate(value); } }

        /// <summary>
        /// The news sinks are unadvised when this finalizer calls Cleanup.
        /// </summary>
        ~IPxStreamingNewsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // Returning here covers both a repeated call and a provider that never connected.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Each helper's cookie is unadvised in turn; the first exception stops the
                    // loop.
                    foreach (IPxStreamingNewsServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release is the last COM call in the sequence.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The fields are nulled after the try completes or its exception is swallowed.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxTaxLotChartsServiceEvents_EventProvider
    {
        /// <summary>
        /// TLAChartDataReceived and TLAChartRequestFailed forward to their own add_ and remove_
        /// methods.
        /// </summary>
        event IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler IPxTaxLotChartsServiceEvents_Event.TLAChartDataReceived { add { add_TLAChartDataReceived(value); } remove { remove_TLAChartDataReceived(value); } }
        event IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler IPxTaxLotChartsServiceEvents_Event.TLAChartRequestFailed { add { add_TLAChartRequestFailed(value); } remove { remove_TLAChartRequestFailed(value); } }

        /// <summary>
        /// This finalizer starts the tax-lot chart teardown.
        /// </summary>
        ~IPxTaxLotChartsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // A null connection point ends the call before any COM work is done.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // One Unadvise is made per helper, keyed by m_dwCookie.
                    foreach (IPxTaxLotChartsServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release comes after the unadvise loop and runs only if that loop
                    // finished without an exception.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Both fields are cleared, so a second call returns at the check.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxTaxLotsServiceEvents_EventProvider
    {
        /// <summary>
        /// This onNewData belongs to IPxTaxLotsServiceEvents_Event and forwards to this class's own
        /// add_onNewData and remove_onNewData. TaxLotsTableUpdateTrader has its own pair as well.
        /// </summary>
        event IPxTaxLotsServiceEvents_onNewDataEventHandler IPxTaxLotsServiceEvents_Event.onNewData { add { add_onNewData(value); } remove { remove_onNewData(value); } }
        event IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler IPxTaxLotsServiceEvents_Event.TaxLotsTableUpdateTrader { add { add_TaxLotsTableUpdateTrader(value); } remove { remove_TaxLotsTableUpdateTrader(value); } }

        /// <summary>
        /// The tax-lot sinks are detached on finalization.
        /// </summary>
        ~IPxTaxLotsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // The early return guards against a second teardown.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Cookies are unadvised in list order, one call each.
                    foreach (IPxTaxLotsServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // A failure in the loop skips this release, but the catch keeps it from
                    // leaving Cleanup.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The fields are nulled in every case.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxTimeSalesServiceEvents_EventProvider
    {
        /// <summary>
        /// The four time-and-sales events, including the historical pair, each forward to a
        /// matching add_ and remove_ method.
        /// </summary>
        event IPxTimeSalesServiceEvents_QuoteReceivedEventHandler IPxTimeSalesServiceEvents_Event.QuoteReceived { add { add_QuoteReceived(value); } remove { remove_QuoteReceived(value); } }
        event IPxTimeSalesServiceEvents_RequestFailedEventHandler IPxTimeSalesServiceEvents_Event.RequestFailed { add { add_RequestFailed(value); } remove { remove_RequestFailed(value); } }
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler IPxTimeSalesServiceEvents_Event.HistoricalTimeandSalesReceived { add { add_HistoricalTimeandSalesReceived(value); } remove { remove_HistoricalTimeandSalesReceived(value); } }
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler IPxTimeSalesServiceEvents_Event.HistoricalTimeandSalesFailed { add { add_HistoricalTimeandSalesFailed(value); } remove { remove_HistoricalTimeandSalesFailed(value); } }

        /// <summary>
        /// Finalization starts the time-and-sales teardown.
        /// </summary>
        ~IPxTimeSalesServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // A provider without a connection point returns here without doing anything.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Each helper's cookie is handed to Unadvise exactly once.
                    foreach (IPxTimeSalesServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release follows the loop within the same try block.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Both fields are cleared even after a swallowed exception.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxTradeServiceEvents_EventProvider
    {
        /// <summary>
        /// TradeTableUpdate and TradeUpdateException forward independently to their own accessor
        /// methods.
        /// </summary>
        event IPxTradeServiceEvents_TradeTableUpdateEventHandler IPxTradeServiceEvents_Event.TradeTableUpdate { add { add_TradeTableUpdate(value); } remove { remove_TradeTableUpdate(value); } }
        event IPxTradeServiceEvents_TradeUpdateExceptionEventHandler IPxTradeServiceEvents_Event.TradeUpdateException { add { add_TradeUpdateException(value); } remove { remove_TradeUpdateException(value); } }

        /// <summary>
        /// The trade sinks are unadvised when this finalizer runs.
        /// </summary>
        ~IPxTradeServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // Once the connection point is null, Cleanup does nothing more.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // One Unadvise call is made per sink helper, in list order.
                    foreach (IPxTradeServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release happens only after all cookies have been unadvised.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The reset ends teardown for this provider.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class IPxWatchlistServiceEvents_EventProvider
    {
        /// <summary>
        /// WatchlistUpdate forwards to add_WatchlistUpdate and remove_WatchlistUpdate.
        /// </summary>
        event IPxWatchlistServiceEvents_WatchlistUpdateEventHandler IPxWatchlistServiceEvents_Event.WatchlistUpdate { add { add_WatchlistUpdate(value); } remove { remove_WatchlistUpdate(value); } }

        /// <summary>
        /// The watchlist connection is torn down on finalization.
        /// </summary>
        ~IPxWatchlistServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            lock (this)
            {
                // The null check makes repeated calls harmless.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Each cookie goes back to the connection point that issued it.
                    foreach (IPxWatchlistServiceEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The release is the final COM step.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // Nulling both fields leaves the provider cleaned up for good.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
