/*
 * Receives currency-table-update calls from a COM event source and passes each one on to a single
 * stored delegate. The public cookie field is zeroed at construction and left for the registering
 * code to set.
 */
using System.Runtime.InteropServices;
namespace NETDataEngine
{
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class IPxCurrencyDetailServiceEvents_SinkHelper: IPxCurrencyDetailServiceEvents
	{
		public int m_dwCookie;
		public IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler m_CurrencyTableUpdateDelegate;

        
        /// <summary>
        /// Call the delegates of the events which is raised
        /// </summary>
		public void CurrencyTableUpdate()
		{
			// With no delegate attached, the call is ignored.
			if (m_CurrencyTableUpdateDelegate != null)
			{
				m_CurrencyTableUpdateDelegate();	// raise event
				return;
			}
			return;
		}
        internal IPxCurrencyDetailServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_CurrencyTableUpdateDelegate = null;
        }
    }
}
