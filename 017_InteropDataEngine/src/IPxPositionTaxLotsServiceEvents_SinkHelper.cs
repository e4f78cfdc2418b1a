/*
 * Receives the three tax-lot callbacks of a COM event interface and forwards each one to its own
 * delegate field. The fields and the cookie are public so an event provider can fill them after
 * advising the sink. A callback whose delegate field is unset does nothing.
 */
namespace Interop.DataEngine
{
    #region VB6-style Event Support

    #region IPxPositionTaxLotsServiceEvents_SinkHelper

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class IPxPositionTaxLotsServiceEvents_SinkHelper : global::Interop.DataEngine.IPxPositionTaxLotsServiceEvents
    {
        /// <summary>
        /// One delegate field per event method. Each callback reads only its own field, so handlers
        /// for different events on one sink do not interact.
        /// </summary>
        public global::Interop.DataEngine.IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler m_PositionTaxLotsTableUpdateDelegate;
        public global::Interop.DataEngine.IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler m_PositionTaxLotsTableUpdateFailedDelegate;
        public global::Interop.DataEngine.IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler m_TaxLotsTableUpdateCostBasisDelegate;

        /// <summary>
        /// Connection cookie. It is zero until assigned after Advise.
        /// </summary>
        public int m_dwCookie = 0;		
        public void PositionTaxLotsTableUpdate(string bstrAccountId, string bstrToken)
        {
            if (m_PositionTaxLotsTableUpdateDelegate != null)
                m_PositionTaxLotsTableUpdateDelegate(bstrAccountId,bstrToken);
        }
        /// <summary>
        /// Passes the error code, account, query and description straight through in the order
        /// received.
        /// </summary>
        public void PositionTaxLotsTableUpdateFailed(int nErrorCode, string bstrAccountId, string bstrQueryId, string bstrErrorDescription)
        {
            if (m_PositionTaxLotsTableUpdateFailedDelegate != null)
                m_PositionTaxLotsTableUpdateFailedDelegate(nErrorCode,bstrAccountId,bstrQueryId,bstrErrorDescription);
        }
        public void TaxLotsTableUpdateCostBasis(string bstrAccountId, string bstrToken, string bstrCost, string bstrCostBasisMethod)
        {
            if (m_TaxLotsTableUpdateCostBasisDelegate != null)
                m_TaxLotsTableUpdateCostBasisDelegate(bstrAccountId,bstrToken,bstrCost,bstrCostBasisMethod);
        }

        /// <summary>
        /// Code outside this assembly cannot create a sink. All three delegates and the cookie
        /// start cleared.
        /// </summary>
        internal IPxPositionTaxLotsServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PositionTaxLotsTableUpdateDelegate = null;
            m_PositionTaxLotsTableUpdateFailedDelegate = null;
            m_TaxLotsTableUpdateCostBasisDelegate = null;
        }

  	}

    #endregion IPxPositionTaxLotsServiceEvents_SinkHelper

    #endregion VB6-style Event Support
}
