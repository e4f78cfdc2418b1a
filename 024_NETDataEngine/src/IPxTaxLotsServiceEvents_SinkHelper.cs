/*
 * Relays the two IPxTaxLotsServiceEvents callbacks to the handlers in its public delegate fields,
 * and skips any callback whose field is still null.
 */
#pragma warning disable 1591

namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;


    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPxTaxLotsServiceEvents_SinkHelper :
      IPxTaxLotsServiceEvents
    {
        public int m_dwCookie;

        public IPxTaxLotsServiceEvents_onNewDataEventHandler m_onNewDataDelegate;
        public IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler m_TaxLotsTableUpdateTraderDelegate;

        /// <summary>
        /// The event carries no arguments, so its handler gets nothing beyond the call itself.
        /// </summary>
        public void onNewData()
        {
            if (m_onNewDataDelegate != null)
            {
                m_onNewDataDelegate();
            }
        }

        public void TaxLotsTableUpdateTrader(String UpdateTicker, String VariableChanged, String NewValue)
        {
            if (m_TaxLotsTableUpdateTraderDelegate != null)
            {
                m_TaxLotsTableUpdateTraderDelegate(UpdateTicker, VariableChanged, NewValue);
            }
        }

        /// <summary>
        /// Only code inside this assembly can create the sink; every field begins as zero or null,
        /// so no handler runs until one is assigned.
        /// </summary>
        internal IPxTaxLotsServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_onNewDataDelegate = null;
            m_TaxLotsTableUpdateTraderDelegate = null;
        }

    }
}
