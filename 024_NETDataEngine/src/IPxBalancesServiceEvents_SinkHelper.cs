/*
 * Receives balance-service callbacks through the IPxBalancesServiceEvents interface and forwards
 * each one to a public delegate field of the matching type. Each event method checks its own field
 * and invokes it with the same arguments. If the field is null, the call returns without doing
 * anything, so events with no subscriber are dropped. The fields are shared state: whatever is
 * assigned to them decides which handlers run.
 */
#pragma warning disable 1591
namespace NETDataEngine
{

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients see this
    /// object only through the event interface it implements. FHidden marks the type as hidden in
    /// type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public  sealed class IPxBalancesServiceEvents_SinkHelper : IPxBalancesServiceEvents
    {
        /// <summary>
        /// These fields are public so other code can assign or combine handlers. A multicast
        /// delegate here runs each handler in order. An exception from any handler propagates back
        /// to whoever raised the event.
        /// </summary>
        public IPxBalancesServiceEvents_BalancesTableUpdateEventHandler m_BalancesTableUpdateDelegate;
        public IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler m_RealTimeBalancesUpdateDelegate;
        public IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler m_IntradayAndRealTimeBalancesUpdateDelegate;
        public IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler m_RefershBrowserBalanceDelegate;
        public IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler m_BalancesBDTUpdateDelegate;
        public IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler m_MultiMarginBalanceUpdateDelegate;
        public IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler m_QuickBalancesUpdateDelegate;
        public IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler m_OnRTBalancesFailedDelegate;
        public IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler m_QuickBalancesRequestFailedDelegate;

        /// <summary>
        /// This field starts at zero and is not read by any of the event methods.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Every event method follows the same pattern. It reads its field, invokes it if it is
        /// non-null, and otherwise returns quietly with no error.
        /// </summary>
        public void BalancesTableUpdate(string tableName, string tableData, int rowCount)
        {
            if (m_BalancesTableUpdateDelegate != null)
            {
                m_BalancesTableUpdateDelegate(tableName, tableData, rowCount);
                return;
            }
        }

        public void RealTimeBalancesUpdate(IPxComDictionary balances)
        {
            if (m_RealTimeBalancesUpdateDelegate != null)
            {
                m_RealTimeBalancesUpdateDelegate(balances);
                return;
            }
        }

        public void IntradayAndRealTimeBalancesUpdate(IPxComDictionary balances)
        {
            if (m_IntradayAndRealTimeBalancesUpdateDelegate != null)
            {
                m_IntradayAndRealTimeBalancesUpdateDelegate(balances);
                return;
            }
        }

        /// <summary>
        /// This event carries no arguments, so the delegate is invoked with none.
        /// </summary>
        public void RefershBrowserBalance()
        {
            if (m_RefershBrowserBalanceDelegate != null)
            {
                m_RefershBrowserBalanceDelegate();
                return;
            }
        }

        public void BalancesBDTUpdate(string first, string second, string third, string fourth)
        {
            if (m_BalancesBDTUpdateDelegate != null)
            {
                m_BalancesBDTUpdateDelegate(first, second, third, fourth);
                return;
            }
        }

        public void MultiMarginBalanceUpdate(string balanceData)
        {
            if (m_MultiMarginBalanceUpdateDelegate != null)
            {
                m_MultiMarginBalanceUpdateDelegate(balanceData);
                return;
            }
        }

        public void QuickBalancesUpdate(string balanceData)
        {
            if (m_QuickBalancesUpdateDelegate != null)
            {
                m_QuickBalancesUpdateDelegate(balanceData);
                return;
            }
        }

        public void OnRTBalancesFailed(string account, string message)
        {
            if (m_OnRTBalancesFailedDelegate != null)
            {
                m_OnRTBalancesFailedDelegate(account, message);
                return;
            }
        }

        public void QuickBalancesRequestFailed(string message)
        {
            if (m_QuickBalancesRequestFailedDelegate != null)
            {
                m_QuickBalancesRequestFailedDelegate(message);
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. It leaves
        /// every handler unset, which means all events are ignored until a delegate is assigned.
        /// </summary>
        internal IPxBalancesServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_BalancesTableUpdateDelegate = null;
            m_RealTimeBalancesUpdateDelegate = null;
            m_IntradayAndRealTimeBalancesUpdateDelegate = null;
            m_RefershBrowserBalanceDelegate = null;
            m_BalancesBDTUpdateDelegate = null;
            m_MultiMarginBalanceUpdateDelegate = null;
            m_QuickBalancesUpdateDelegate = null;
            m_OnRTBalancesFailedDelegate = null;
            m_QuickBalancesRequestFailedDelegate = null;
        }
    }
}
