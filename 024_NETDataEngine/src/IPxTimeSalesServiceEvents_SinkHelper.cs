/*
 * Passes each of the four IPxTimeSalesServiceEvents callbacks straight to the delegate stored in
 * its matching public field, with the same arguments in the same order. A null field means the
 * callback is ignored. Nothing is queued, so an event raised before a handler is assigned is lost.
 * m_dwCookie is only set to zero here.
 */
#pragma warning disable 1591

namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;


    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxTimeSalesServiceEvents_SinkHelper :
      IPxTimeSalesServiceEvents
    {
        public int m_dwCookie;

        public IPxTimeSalesServiceEvents_QuoteReceivedEventHandler m_QuoteReceivedDelegate;
        public IPxTimeSalesServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate;
        public IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler m_HistoricalTimeandSalesReceivedDelegate;
        public IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler m_HistoricalTimeandSalesFailedDelegate;


        /// <summary>
        /// chartLabel and gaps go to the handler untouched; this method does not parse either
        /// string.
        /// </summary>
        public void QuoteReceived(String chartLabel, String gaps)
        {
            if (m_QuoteReceivedDelegate != null)
            {
                m_QuoteReceivedDelegate(chartLabel, gaps);
            }
        }

        public void RequestFailed(int requestId, String requestType, String errorString)
        {
            if (m_RequestFailedDelegate != null)
            {
                m_RequestFailedDelegate(requestId, requestType, errorString);
            }
        }

        public void HistoricalTimeandSalesReceived(String chartLabel, int requestId)
        {
            if (m_HistoricalTimeandSalesReceivedDelegate != null)
            {
                m_HistoricalTimeandSalesReceivedDelegate(chartLabel, requestId);
            }
        }

        /// <summary>
        /// Unlike RequestFailed, this failure carries only the ticker string, with no request id or
        /// error text.
        /// </summary>
        public void HistoricalTimeandSalesFailed(String ticker)
        {
            if (m_HistoricalTimeandSalesFailedDelegate != null)
            {
                m_HistoricalTimeandSalesFailedDelegate(ticker);
            }
        }

        /// <summary>
        /// Internal constructor: only this assembly can create the sink, and all handlers start
        /// null.
        /// </summary>
        internal IPxTimeSalesServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_QuoteReceivedDelegate = null;
            m_RequestFailedDelegate = null;
            m_HistoricalTimeandSalesReceivedDelegate = null;
            m_HistoricalTimeandSalesFailedDelegate = null;
        }

    }
}
