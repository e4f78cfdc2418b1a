/*
 * Receives order-service event callbacks through the IPxOrderServiceEvents interface and forwards
 * each one to a delegate stored in a public field. Other code sets those fields after
 * construction, so an event whose field is still null is silently dropped. The constructor is
 * internal, so only code in this assembly can create the sink.
 */
namespace NETDataEngine
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM and no generated
    /// class interface, and FHidden hides the type from type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPxOrderServiceEvents_SinkHelper : NETDataEngine.IPxOrderServiceEvents
    {
        /// <summary>
        /// Each field matches one interface method, and null means that event is ignored.
        /// </summary>
        public NETDataEngine.IPxOrderServiceEvents_OrdersTableUpdateEventHandler m_OrdersTableUpdateDelegate;
        public NETDataEngine.IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler m_OrdersExecutionTableUpdateDelegate;
        public NETDataEngine.IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler m_OrdersAsyncUpdateDelegate;
        public int m_dwCookie;

        public void OrdersTableUpdate(string strDateStamp)
        {
            if (this.m_OrdersTableUpdateDelegate != null)
                this.m_OrdersTableUpdateDelegate(strDateStamp);
            else
                return;
        }

        public void OrdersExecutionTableUpdate(string strDateStamp)
        {
            if (this.m_OrdersExecutionTableUpdateDelegate != null)
                this.m_OrdersExecutionTableUpdateDelegate(strDateStamp);
            else
                return;
        }

        /// <summary>
        /// All ten arguments are passed to the delegate unchanged and in the same order.
        /// </summary>
        public void OrdersAsyncUpdate(object pOrders, int lStatus, int lSubmitID, int lErrorNo, int lErrorDetail, int lRowIndex, int lSubmittedCount, int lRejectedCount, int lTothreadActionID, int eAsynchEventType)
        {
            if (this.m_OrdersAsyncUpdateDelegate != null)
                this.m_OrdersAsyncUpdateDelegate(pOrders, lStatus, lSubmitID, lErrorNo, lErrorDetail, lRowIndex, lSubmittedCount, lRejectedCount, lTothreadActionID, eAsynchEventType);
            else
                return;
        }

        /// <summary>
        /// The sink starts with a zero cookie and no handlers, so events arriving before any field
        /// is set are discarded.
        /// </summary>
        internal IPxOrderServiceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OrdersTableUpdateDelegate = null;
            this.m_OrdersExecutionTableUpdateDelegate = null;
            this.m_OrdersAsyncUpdateDelegate = null;
            return;
        }
    }
}
