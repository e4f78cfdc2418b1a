/*
 * Forwards the two IPxTaxLotChartsServiceEvents callbacks to the delegates held in its public
 * fields, and does nothing for a callback whose field is null. Handlers are attached by assigning
 * these fields from outside the class; m_dwCookie starts at zero and is not used here.
 */
#pragma warning disable 1591

namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;


    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxTaxLotChartsServiceEvents_SinkHelper :
      IPxTaxLotChartsServiceEvents
    {
        public int m_dwCookie;

        public IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler m_TLAChartDataReceivedDelegate;
        public IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler m_TLAChartRequestFailedDelegate;

        public void TLAChartDataReceived(String chartLabel, int requestId)
        {
            if (m_TLAChartDataReceivedDelegate != null)
            {
                m_TLAChartDataReceivedDelegate(chartLabel, requestId);
            }
        }

        /// <summary>
        /// All three arguments are passed on as received, null strings included; requestId is not
        /// checked.
        /// </summary>
        public void TLAChartRequestFailed(int requestId, String requestType, String errorString)
        {
            if (m_TLAChartRequestFailedDelegate != null)
            {
                m_TLAChartRequestFailedDelegate(requestId, requestType, errorString);
            }
        }

        internal IPxTaxLotChartsServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_TLAChartDataReceivedDelegate = null;
            m_TLAChartRequestFailedDelegate = null;
        }

    }
}
