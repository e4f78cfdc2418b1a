// Event providers: the _Event interface's events over their add_/remove_ methods, and the cleanup
// that unadvises every sink.
using System;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    internal sealed partial class IPxAccountServiceEvents_EventProvider
    {
        /// <summary>
        /// Explicit implementation: the event is reachable only through an
        /// IPxAccountServiceEvents_Event reference, and += or -= on it hand the handler unchanged
        /// to add_AccountListUpdated or remove_AccountListUpdated. Every event line of the
        /// providers below follows this same pattern with its own add_ and remove_ pair.
        /// </summary>
        event IPxAccountServiceEvents_AccountListUpdatedEventHandler IPxAccountServiceEvents_Event.AccountListUpdated { add { add_AccountListUpdated(value); } remove { remove_AccountListUpdated(value); } }
        event IPxAccountServiceEvents_NewAccountReceivedEventHandler IPxAccountServiceEvents_Event.NewAccountReceived { add { add_NewAccountReceived(value); } remove { remove_NewAccountReceived(value); } }
        event IPxAccountServiceEvents_NoAccountsEventHandler IPxAccountServiceEvents_Event.NoAccounts { add { add_NoAccounts(value); } remove { remove_NoAccounts(value); } }
        event IPxAccountServiceEvents_RequestFailedEventHandler IPxAccountServiceEvents_Event.RequestFailed { add { add_RequestFailed(value); } remove { remove_RequestFailed(value); } }
        event IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler IPxAccountServiceEvents_Event.AccountDisplayColumnNameChanged { add { add_AccountDisplayColumnNameChanged(value); } remove { remove_AccountDisplayColumnNameChanged(value); } }

        /// <summary>
        /// Finalizer: the garbage collector runs it on its finalizer thread once the provider is
        /// unreachable, at a time the program does not choose.
        /// </summary>
        ~IPxAccountServiceEvents_EventProvider()
        {
            // Reaches the connection point from the finalizer thread; every exception is caught
            // inside EventProviderCleanup.Unadvise, which matters here because an exception
            // escaping a finalizer ends the process.
            Cleanup();
        }

        /// <summary>
        /// Private, and called from the finalizer above; it locks on this provider through the
        /// shared helper.
        /// </summary>
        private void Cleanup()
        {
            // The lambda tells the shared helper how to read a sink's Advise cookie: it casts the
            // list entry to IPxAccountServiceEvents_SinkHelper and returns its m_dwCookie. An
            // entry of any other type throws InvalidCastException, which the helper swallows,
            // leaving that sink and every one after it advised and the connection point
            // unreleased.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxAccountServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxActivateToolServiceEvents_EventProvider
    {
        /// <summary>
        /// A provider with a single event still keeps the full finalizer and Cleanup, since the
        /// sinks in its list must be unadvised the same way.
        /// </summary>
        event IPxActivateToolServiceEvents_InvokeHelperEventHandler IPxActivateToolServiceEvents_Event.InvokeHelper { add { add_InvokeHelper(value); } remove { remove_InvokeHelper(value); } }

        ~IPxActivateToolServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // The list must hold only IPxActivateToolServiceEvents_SinkHelper objects for this
            // cast to succeed.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxActivateToolServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxAlertServiceEvents_EventProvider
    {
        event IPxAlertServiceEvents_AlertsTableUpdateEventHandler IPxAlertServiceEvents_Event.AlertsTableUpdate { add { add_AlertsTableUpdate(value); } remove { remove_AlertsTableUpdate(value); } }
        event IPxAlertServiceEvents_AlertStatusUpdateEventHandler IPxAlertServiceEvents_Event.AlertStatusUpdate { add { add_AlertStatusUpdate(value); } remove { remove_AlertStatusUpdate(value); } }
        event IPxAlertServiceEvents_AlertEMSUpdateEventHandler IPxAlertServiceEvents_Event.AlertEMSUpdate { add { add_AlertEMSUpdate(value); } remove { remove_AlertEMSUpdate(value); } }
        event IPxAlertServiceEvents_AlertReceivedEventHandler IPxAlertServiceEvents_Event.AlertReceived { add { add_AlertReceived(value); } remove { remove_AlertReceived(value); } }

        ~IPxAlertServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxAlertServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxAssetTrackerAccountServiceEvents_EventProvider
    {
        /// <summary>
        /// Seven events, two of which, ATAccountUpdateFailed and TransactionAddFailed, report
        /// failures rather than changes.
        /// </summary>
        event IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountAdded { add { add_ATAccountAdded(value); } remove { remove_ATAccountAdded(value); } }
        event IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountDeleted { add { add_ATAccountDeleted(value); } remove { remove_ATAccountDeleted(value); } }
        event IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountUpdated { add { add_ATAccountUpdated(value); } remove { remove_ATAccountUpdated(value); } }
        event IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler IPxAssetTrackerAccountServiceEvents_Event.PxAccountUpdated { add { add_PxAccountUpdated(value); } remove { remove_PxAccountUpdated(value); } }
        event IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler IPxAssetTrackerAccountServiceEvents_Event.ATAccountUpdateFailed { add { add_ATAccountUpdateFailed(value); } remove { remove_ATAccountUpdateFailed(value); } }
        event IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler IPxAssetTrackerAccountServiceEvents_Event.TransactionAdded { add { add_TransactionAdded(value); } remove { remove_TransactionAdded(value); } }
        event IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler IPxAssetTrackerAccountServiceEvents_Event.TransactionAddFailed { add { add_TransactionAddFailed(value); } remove { remove_TransactionAddFailed(value); } }

        ~IPxAssetTrackerAccountServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // The cookie lambda is the only part of Cleanup that differs between providers: each
            // names its own sink helper type.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxAssetTrackerAccountServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxChartFilterServiceEvents_EventProvider
    {
        /// <summary>
        /// These five events correspond one to one with the delegate fields of
        /// IPxChartFilterServiceEvents_SinkHelper at the end of this file,
        /// m_ChartDataReceivedDelegate through m_FilterRequestFailedDelegate.
        /// </summary>
        event IPxChartFilterServiceEvents_ChartDataReceivedEventHandler IPxChartFilterServiceEvents_Event.ChartDataReceived { add { add_ChartDataReceived(value); } remove { remove_ChartDataReceived(value); } }
        event IPxChartFilterServiceEvents_FilterDataReceivedEventHandler IPxChartFilterServiceEvents_Event.FilterDataReceived { add { add_FilterDataReceived(value); } remove { remove_FilterDataReceived(value); } }
        event IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler IPxChartFilterServiceEvents_Event.ChartObservationDataUpdated { add { add_ChartObservationDataUpdated(value); } remove { remove_ChartObservationDataUpdated(value); } }
        event IPxChartFilterServiceEvents_ChartRequestFailedEventHandler IPxChartFilterServiceEvents_Event.ChartRequestFailed { add { add_ChartRequestFailed(value); } remove { remove_ChartRequestFailed(value); } }
        event IPxChartFilterServiceEvents_FilterRequestFailedEventHandler IPxChartFilterServiceEvents_Event.FilterRequestFailed { add { add_FilterRequestFailed(value); } remove { remove_FilterRequestFailed(value); } }

        ~IPxChartFilterServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // Reads m_dwCookie from IPxChartFilterServiceEvents_SinkHelper, defined below, whose
            // constructor starts the cookie at 0 until it is assigned.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxChartFilterServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxDataEngineEvents_EventProvider
    {
        /// <summary>
        /// Eight events on the engine's own events interface, from LoginComplete to LoginRequired;
        /// like all provider events each is reachable only through IPxDataEngineEvents_Event.
        /// </summary>
        event IPxDataEngineEvents_LoginCompleteEventHandler IPxDataEngineEvents_Event.LoginComplete { add { add_LoginComplete(value); } remove { remove_LoginComplete(value); } }
        event IPxDataEngineEvents_LineDroppedEventHandler IPxDataEngineEvents_Event.LineDropped { add { add_LineDropped(value); } remove { remove_LineDropped(value); } }
        event IPxDataEngineEvents_CredentialsTimedoutEventHandler IPxDataEngineEvents_Event.CredentialsTimedout { add { add_CredentialsTimedout(value); } remove { remove_CredentialsTimedout(value); } }
        event IPxDataEngineEvents_RequestStartedEventHandler IPxDataEngineEvents_Event.RequestStarted { add { add_RequestStarted(value); } remove { remove_RequestStarted(value); } }
        event IPxDataEngineEvents_RequestCompleteEventHandler IPxDataEngineEvents_Event.RequestComplete { add { add_RequestComplete(value); } remove { remove_RequestComplete(value); } }
        event IPxDataEngineEvents_LogoutCompleteEventHandler IPxDataEngineEvents_Event.LogoutComplete { add { add_LogoutComplete(value); } remove { remove_LogoutComplete(value); } }
        event IPxDataEngineEvents_ConfigurationReceivedEventHandler IPxDataEngineEvents_Event.ConfigurationReceived { add { add_ConfigurationReceived(value); } remove { remove_ConfigurationReceived(value); } }
        event IPxDataEngineEvents_LoginRequiredEventHandler IPxDataEngineEvents_Event.LoginRequired { add { add_LoginRequired(value); } remove { remove_LoginRequired(value); } }

        /// <summary>
        /// Runs on the finalizer thread rather than the thread that subscribed, so the Unadvise
        /// calls it triggers come from that thread.
        /// </summary>
        ~IPxDataEngineEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // An exception from one sink's Unadvise is swallowed and ends the loop, leaving the
            // engine's later sinks advised.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxDataEngineEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxDirectTradeServiceEvents_EventProvider
    {
        /// <summary>
        /// The handler types match the events of FPxDirectTradeServiceClass, so one handler serves
        /// either.
        /// </summary>
        event IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler IPxDirectTradeServiceEvents_Event.AvailableMarketsData { add { add_AvailableMarketsData(value); } remove { remove_AvailableMarketsData(value); } }
        event IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler IPxDirectTradeServiceEvents_Event.ECNAvailableData { add { add_ECNAvailableData(value); } remove { remove_ECNAvailableData(value); } }
        event IPxDirectTradeServiceEvents_RequestFailedEventHandler IPxDirectTradeServiceEvents_Event.RequestFailed { add { add_RequestFailed(value); } remove { remove_RequestFailed(value); } }
        event IPxDirectTradeServiceEvents_SaveOptInEventHandler IPxDirectTradeServiceEvents_Event.SaveOptIn { add { add_SaveOptIn(value); } remove { remove_SaveOptIn(value); } }

        ~IPxDirectTradeServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxDirectTradeServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxFileTransferServiceEvents_EventProvider
    {
        event IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler IPxFileTransferServiceEvents_Event.DownloadFileComplete { add { add_DownloadFileComplete(value); } remove { remove_DownloadFileComplete(value); } }
        /// <summary>
        /// Two completion events, one for download and one for upload.
        /// </summary>
        event IPxFileTransferServiceEvents_UploadFileCompleteEventHandler IPxFileTransferServiceEvents_Event.UploadFileComplete { add { add_UploadFileComplete(value); } remove { remove_UploadFileComplete(value); } }

        ~IPxFileTransferServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxFileTransferServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxHistoryServiceEvents_EventProvider
    {
        /// <summary>
        /// Same HistoryTableUpdate handler type as FPxHistoryServiceClass declares.
        /// </summary>
        event IPxHistoryServiceEvents_HistoryTableUpdateEventHandler IPxHistoryServiceEvents_Event.HistoryTableUpdate { add { add_HistoryTableUpdate(value); } remove { remove_HistoryTableUpdate(value); } }

        ~IPxHistoryServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxHistoryServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxInstantMessageServiceEvents_EventProvider
    {
        event IPxInstantMessageServiceEvents_IMStatusChangeEventHandler IPxInstantMessageServiceEvents_Event.IMStatusChange { add { add_IMStatusChange(value); } remove { remove_IMStatusChange(value); } }
        event IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler IPxInstantMessageServiceEvents_Event.VoipStatusChange { add { add_VoipStatusChange(value); } remove { remove_VoipStatusChange(value); } }
        event IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler IPxInstantMessageServiceEvents_Event.VoipPhoneNumber { add { add_VoipPhoneNumber(value); } remove { remove_VoipPhoneNumber(value); } }

        ~IPxInstantMessageServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxInstantMessageServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxMarginCalcServiceEvents_EventProvider
    {
        event IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler IPxMarginCalcServiceEvents_Event.MarginCalcServiceUpdate { add { add_MarginCalcServiceUpdate(value); } remove { remove_MarginCalcServiceUpdate(value); } }

        ~IPxMarginCalcServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxMarginCalcServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxMarginServiceEvents_EventProvider
    {
        /// <summary>
        /// Four margin events, with the same handler types as FPxMarginServiceClass.
        /// </summary>
        event IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler IPxMarginServiceEvents_Event.MarginCallHistoryUpdate { add { add_MarginCallHistoryUpdate(value); } remove { remove_MarginCallHistoryUpdate(value); } }
        event IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler IPxMarginServiceEvents_Event.MarginDebitInterestUpdate { add { add_MarginDebitInterestUpdate(value); } remove { remove_MarginDebitInterestUpdate(value); } }
        event IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler IPxMarginServiceEvents_Event.MarginRequirementAccountUpdate { add { add_MarginRequirementAccountUpdate(value); } remove { remove_MarginRequirementAccountUpdate(value); } }
        event IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler IPxMarginServiceEvents_Event.MarginRequirementAdHocUpdate { add { add_MarginRequirementAdHocUpdate(value); } remove { remove_MarginRequirementAdHocUpdate(value); } }

        ~IPxMarginServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxMarginServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxMetricsServiceEvents_EventProvider
    {
        event IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler IPxMetricsServiceEvents_Event.MetricsServiceUpdate { add { add_MetricsServiceUpdate(value); } remove { remove_MetricsServiceUpdate(value); } }

        ~IPxMetricsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // MetricsServiceUpdate is this provider's one event; its sinks are unadvised like any
            // other provider's.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxMetricsServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxMultiLegQuoteServiceEvents_EventProvider
    {
        event IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler IPxMultiLegQuoteServiceEvents_Event.MultiLegQuoteUpdate { add { add_MultiLegQuoteUpdate(value); } remove { remove_MultiLegQuoteUpdate(value); } }

        ~IPxMultiLegQuoteServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxMultiLegQuoteServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxNasdaqL2ServiceEvents_EventProvider
    {
        /// <summary>
        /// RequestFailed and ReadyToStream repeat names used by other providers, but their handler
        /// types here are the NasdaqL2 ones.
        /// </summary>
        event IPxNasdaqL2ServiceEvents_DataReceivedEventHandler IPxNasdaqL2ServiceEvents_Event.DataReceived { add { add_DataReceived(value); } remove { remove_DataReceived(value); } }
        event IPxNasdaqL2ServiceEvents_RequestFailedEventHandler IPxNasdaqL2ServiceEvents_Event.RequestFailed { add { add_RequestFailed(value); } remove { remove_RequestFailed(value); } }
        event IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler IPxNasdaqL2ServiceEvents_Event.ReadyToStream { add { add_ReadyToStream(value); } remove { remove_ReadyToStream(value); } }
        event IPxNasdaqL2ServiceEvents_GetHwndEventHandler IPxNasdaqL2ServiceEvents_Event.GetHwnd { add { add_GetHwnd(value); } remove { remove_GetHwnd(value); } }

        ~IPxNasdaqL2ServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxNasdaqL2ServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxOrderServiceEvents_EventProvider
    {
        event IPxOrderServiceEvents_OrdersTableUpdateEventHandler IPxOrderServiceEvents_Event.OrdersTableUpdate { add { add_OrdersTableUpdate(value); } remove { remove_OrdersTableUpdate(value); } }
        event IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler IPxOrderServiceEvents_Event.OrdersExecutionTableUpdate { add { add_OrdersExecutionTableUpdate(value); } remove { remove_OrdersExecutionTableUpdate(value); } }
        event IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler IPxOrderServiceEvents_Event.OrdersAsyncUpdate { add { add_OrdersAsyncUpdate(value); } remove { remove_OrdersAsyncUpdate(value); } }

        ~IPxOrderServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxOrderServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxPortfolioServiceEvents_EventProvider
    {
        event IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler IPxPortfolioServiceEvents_Event.PortfolioServiceUpdate { add { add_PortfolioServiceUpdate(value); } remove { remove_PortfolioServiceUpdate(value); } }

        ~IPxPortfolioServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxPortfolioServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxPositionsServiceEvents_EventProvider
    {
        event IPxPositionsServiceEvents_PositionsTableUpdateEventHandler IPxPositionsServiceEvents_Event.PositionsTableUpdate { add { add_PositionsTableUpdate(value); } remove { remove_PositionsTableUpdate(value); } }
        event IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler IPxPositionsServiceEvents_Event.PositionsTableUpdateFailed { add { add_PositionsTableUpdateFailed(value); } remove { remove_PositionsTableUpdateFailed(value); } }

        ~IPxPositionsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // The cookie must be the one that sink received from Advise; a wrong value makes
            // Unadvise fail, and the swallowed exception then ends the loop.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxPositionsServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxPreferenceServiceEvents_EventProvider
    {
        event IPxPreferenceServiceEvents_PreferenceTableSetEventHandler IPxPreferenceServiceEvents_Event.PreferenceTableSet { add { add_PreferenceTableSet(value); } remove { remove_PreferenceTableSet(value); } }
        event IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler IPxPreferenceServiceEvents_Event.PreferenceSetException { add { add_PreferenceSetException(value); } remove { remove_PreferenceSetException(value); } }

        ~IPxPreferenceServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxPreferenceServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxQuoteServiceEvents_EventProvider
    {
        /// <summary>
        /// Six quote events with the same handler types as FPxQuoteServiceClass's list.
        /// </summary>
        event IPxQuoteServiceEvents_QuoteTableUpdateEventHandler IPxQuoteServiceEvents_Event.QuoteTableUpdate { add { add_QuoteTableUpdate(value); } remove { remove_QuoteTableUpdate(value); } }
        event IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler IPxQuoteServiceEvents_Event.QuoteTableUpdateComplete { add { add_QuoteTableUpdateComplete(value); } remove { remove_QuoteTableUpdateComplete(value); } }
        event IPxQuoteServiceEvents_ReadyToStreamEventHandler IPxQuoteServiceEvents_Event.ReadyToStream { add { add_ReadyToStream(value); } remove { remove_ReadyToStream(value); } }
        event IPxQuoteServiceEvents_StreamingStatusEventHandler IPxQuoteServiceEvents_Event.StreamingStatus { add { add_StreamingStatus(value); } remove { remove_StreamingStatus(value); } }
        event IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler IPxQuoteServiceEvents_Event.QuoteUpdateIntervalChanged { add { add_QuoteUpdateIntervalChanged(value); } remove { remove_QuoteUpdateIntervalChanged(value); } }
        event IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler IPxQuoteServiceEvents_Event.UpdateNetStreamingBalance { add { add_UpdateNetStreamingBalance(value); } remove { remove_UpdateNetStreamingBalance(value); } }

        ~IPxQuoteServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxQuoteServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxServiceEvents_EventProvider
    {
        /// <summary>
        /// Implements IPxServiceEvents_Event, the events base shared by FPxOptionChainService,
        /// FPxProfitAndLossService and FPxSymbolLookUpService, so its onNewData handler type is the
        /// one their classes declare.
        /// </summary>
        event IPxServiceEvents_onNewDataEventHandler IPxServiceEvents_Event.onNewData { add { add_onNewData(value); } remove { remove_onNewData(value); } }

        ~IPxServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxStreamingNewsServiceEvents_EventProvider
    {

        /// <summary>
        /// The finalizer and Cleanup take the same form as every other provider, casting list
        /// entries to IPxStreamingNewsServiceEvents_SinkHelper.
        /// </summary>
        ~IPxStreamingNewsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxStreamingNewsServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxTaxLotsServiceEvents_EventProvider
    {
        /// <summary>
        /// This onNewData is not the IPxServiceEvents one: its handler type is
        /// IPxTaxLotsServiceEvents_onNewDataEventHandler, matching FPxTaxLotsServiceClass.
        /// </summary>
        event IPxTaxLotsServiceEvents_onNewDataEventHandler IPxTaxLotsServiceEvents_Event.onNewData { add { add_onNewData(value); } remove { remove_onNewData(value); } }
        event IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler IPxTaxLotsServiceEvents_Event.TaxLotsTableUpdateTrader { add { add_TaxLotsTableUpdateTrader(value); } remove { remove_TaxLotsTableUpdateTrader(value); } }

        ~IPxTaxLotsServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // Casts to IPxTaxLotsServiceEvents_SinkHelper, not IPxServiceEvents_SinkHelper, in
            // line with the separate onNewData handler type above.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxTaxLotsServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxTimeSalesServiceEvents_EventProvider
    {
        /// <summary>
        /// Handler types match the four events of FPxTimeSalesServiceClass.
        /// </summary>
        event IPxTimeSalesServiceEvents_QuoteReceivedEventHandler IPxTimeSalesServiceEvents_Event.QuoteReceived { add { add_QuoteReceived(value); } remove { remove_QuoteReceived(value); } }
        event IPxTimeSalesServiceEvents_RequestFailedEventHandler IPxTimeSalesServiceEvents_Event.RequestFailed { add { add_RequestFailed(value); } remove { remove_RequestFailed(value); } }
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler IPxTimeSalesServiceEvents_Event.HistoricalTimeandSalesReceived { add { add_HistoricalTimeandSalesReceived(value); } remove { remove_HistoricalTimeandSalesReceived(value); } }
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler IPxTimeSalesServiceEvents_Event.HistoricalTimeandSalesFailed { add { add_HistoricalTimeandSalesFailed(value); } remove { remove_HistoricalTimeandSalesFailed(value); } }

        ~IPxTimeSalesServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxTimeSalesServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxTradeServiceEvents_EventProvider
    {
        event IPxTradeServiceEvents_TradeTableUpdateEventHandler IPxTradeServiceEvents_Event.TradeTableUpdate { add { add_TradeTableUpdate(value); } remove { remove_TradeTableUpdate(value); } }
        event IPxTradeServiceEvents_TradeUpdateExceptionEventHandler IPxTradeServiceEvents_Event.TradeUpdateException { add { add_TradeUpdateException(value); } remove { remove_TradeUpdateException(value); } }

        ~IPxTradeServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxTradeServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    internal sealed partial class IPxWatchlistServiceEvents_EventProvider
    {
        event IPxWatchlistServiceEvents_WatchlistUpdateEventHandler IPxWatchlistServiceEvents_Event.WatchlistUpdate { add { add_WatchlistUpdate(value); } remove { remove_WatchlistUpdate(value); } }

        ~IPxWatchlistServiceEvents_EventProvider()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            // Entries must be IPxWatchlistServiceEvents_SinkHelper objects for the lambda to read
            // their m_dwCookie.
            EventProviderCleanup.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers, sink => ((IPxWatchlistServiceEvents_SinkHelper)sink).m_dwCookie);
        }
    }

    /// <summary>
    /// What a provider does when disposed or collected: unadvises every sink still advised and
    /// releases the connection point. Failures are ignored, as the provider is going away.
    /// </summary>
    internal static class EventProviderCleanup
    {
        /// <summary>
        /// Shared by every provider's Cleanup: it takes the provider only as a lock object, plus
        /// its connection point, its sink list and a function that reads the Advise cookie out of
        /// one sink, since each provider keeps cookies in its own sink helper type.
        /// </summary>
        internal static void Unadvise(object provider, System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint, System.Collections.ArrayList sinks, Func<object, int> cookie)
        {
            // Locking on the provider keeps this from overlapping with any other code that locks
            // the same object, such as a second Cleanup; while the finalizer thread waits here, no
            // other object is finalized.
            lock (provider)
            {
                try
                {
                    // With no connection point the method returns before the sink list is touched,
                    // so a null list is harmless in that case.
                    if (connectionPoint == null)
                        return;
                    // Unadvises in list order, each with the cookie the delegate reads. If
                    // Unadvise throws for the second of three sinks, the catch ends the whole
                    // loop: the third stays advised and ReleaseComObject is skipped. A null list
                    // fails here the same way, and the list itself is never emptied.
                    foreach (object sink in sinks)
                        connectionPoint.Unadvise(cookie(sink));
                    // Decrements the runtime callable wrapper's reference count; once it reaches
                    // zero the wrapper releases the COM object, and any later call through a
                    // reference to it throws InvalidComObjectException.
                    Marshal.ReleaseComObject(connectionPoint);
                }
                catch (Exception)
                {
                }
            }
        }
    }

      /// <summary>
      /// ClassInterfaceType.None exposes no generated class interface to COM, so the event source
      /// reaches this object only through IPxChartFilterServiceEvents, whose methods below each
      /// forward to one delegate field; FHidden marks the type hidden in a type library.
      /// </summary>
      [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxChartFilterServiceEvents_SinkHelper : IPxChartFilterServiceEvents
    {
      /// <summary>
      /// One public delegate field per chart-filter event; null means no handler, and the matching
      /// notification is then dropped. The field types are the same ones the explicit events of
      /// IPxChartFilterServiceEvents_EventProvider use.
      /// </summary>
      public IPxChartFilterServiceEvents_ChartDataReceivedEventHandler m_ChartDataReceivedDelegate;
      public IPxChartFilterServiceEvents_FilterDataReceivedEventHandler m_FilterDataReceivedDelegate;
      public IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler m_ChartObservationDataUpdatedDelegate;
      public IPxChartFilterServiceEvents_ChartRequestFailedEventHandler m_ChartRequestFailedDelegate;
      public IPxChartFilterServiceEvents_FilterRequestFailedEventHandler m_FilterRequestFailedDelegate;
          /// <summary>
          /// Holds the cookie IConnectionPoint.Advise returned for this sink; the Cleanup lambda of
          /// IPxChartFilterServiceEvents_EventProvider reads it to unadvise.
          /// </summary>
          public int m_dwCookie;

      /// <summary>
      /// Called by the event source; passes both arguments unchanged and in order to the delegate,
      /// on whatever thread delivered the call, and does nothing when no handler is set.
      /// </summary>
      public void ChartDataReceived(string a, int b)
      {
        if (m_ChartDataReceivedDelegate != null)
        {
          m_ChartDataReceivedDelegate(a, b);
        }
      }

      /// <summary>
      /// One string argument, forwarded as is when a handler is set.
      /// </summary>
      public void FilterDataReceived(string a)
      {
        if (m_FilterDataReceivedDelegate != null)
        {
          m_FilterDataReceivedDelegate(a);
        }
      }

      /// <summary>
      /// Same null check and pass-through as the other notification methods, with two string
      /// arguments.
      /// </summary>
      public void ChartObservationDataUpdated(string a, string b)
      {
        if (m_ChartObservationDataUpdatedDelegate != null)
        {
          m_ChartObservationDataUpdatedDelegate(a, b);
        }
      }

      /// <summary>
      /// Four arguments here against three in FilterRequestFailed; each failure method keeps its
      /// own argument list and passes it straight through.
      /// </summary>
      public void ChartRequestFailed(int a, string b, string c, int d)
      {
        if (m_ChartRequestFailedDelegate != null)
        {
          m_ChartRequestFailedDelegate(a, b, c, d);
        }
      }

      public void FilterRequestFailed(int a, string b, string c)
      {
        if (m_FilterRequestFailedDelegate != null)
        {
          m_FilterRequestFailedDelegate(a, b, c);
        }
      }

          /// <summary>
          /// Internal, so only this assembly creates sink helpers.
          /// </summary>
          internal IPxChartFilterServiceEvents_SinkHelper()
      {
        // Starts with cookie 0 and every delegate null, so a notification arriving before a
        // handler is assigned is dropped by the null checks above.
        m_dwCookie = 0;
        m_ChartDataReceivedDelegate = null;
        m_FilterDataReceivedDelegate = null;
        m_ChartObservationDataUpdatedDelegate = null;
        m_ChartRequestFailedDelegate = null;
        m_FilterRequestFailedDelegate = null;
      }
    }
}
