/*
 * Two COM event sink classes receive callbacks through the IPxPositionTaxLotsServiceEvents and
 * IPxETFSymbolServiceEvents interfaces and pass each call, with its arguments unchanged, to a
 * matching public delegate field. A callback whose delegate is null is silently dropped, so a
 * subscriber must assign the field before the event arrives. The internal constructors start every
 * delegate as null and m_dwCookie as zero, and nothing in these classes reads or changes the
 * cookie afterward.
 */
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	/// <summary>
	/// The class is hidden in the type library and gets no generated class interface, so COM sees
	/// it only through the events interface it implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IPxPositionTaxLotsServiceEvents_SinkHelper : IPxPositionTaxLotsServiceEvents
	{
		public IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler m_PositionTaxLotsTableUpdateDelegate;
		public IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler m_PositionTaxLotsTableUpdateFailedDelegate;
		public IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler m_TaxLotsTableUpdateCostBasisDelegate;
		public int m_dwCookie;
		
		/// <summary>
		/// The strings arrive as COM BSTRs and are marshaled to managed strings before the delegate
		/// sees them.
		/// </summary>
		public void PositionTaxLotsTableUpdate([MarshalAs(UnmanagedType.BStr)] string a, [MarshalAs(UnmanagedType.BStr)] string b)
		{
			if (m_PositionTaxLotsTableUpdateDelegate != null)
			{
				m_PositionTaxLotsTableUpdateDelegate(a, b);
				return;
			}
		}
		
		public void PositionTaxLotsTableUpdateFailed(int a, [MarshalAs(UnmanagedType.BStr)] string b, [MarshalAs(UnmanagedType.BStr)] string c, [MarshalAs(UnmanagedType.BStr)] string d)
		{
			if (m_PositionTaxLotsTableUpdateFailedDelegate != null)
			{
				m_PositionTaxLotsTableUpdateFailedDelegate(a, b, c, d);
				return;
			}
		}
		
		public void TaxLotsTableUpdateCostBasis([MarshalAs(UnmanagedType.BStr)] string a, [MarshalAs(UnmanagedType.BStr)] string b, [MarshalAs(UnmanagedType.BStr)] string c, [MarshalAs(UnmanagedType.BStr)] string d)
		{
			if (m_TaxLotsTableUpdateCostBasisDelegate != null)
			{
				m_TaxLotsTableUpdateCostBasisDelegate(a, b, c, d);
				return;
			}
		}
		internal IPxPositionTaxLotsServiceEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_PositionTaxLotsTableUpdateDelegate = null;
			m_PositionTaxLotsTableUpdateFailedDelegate = null;
			m_TaxLotsTableUpdateCostBasisDelegate = null;
		}
	}

	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IPxETFSymbolServiceEvents_SinkHelper : IPxETFSymbolServiceEvents
	{
		public IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler m_ETFSymbolTableUpdateDelegate;
		public int m_dwCookie;

		/// <summary>
		/// This callback takes no arguments, so a handler learns only that an update happened.
		/// </summary>
		public void ETFSymbolTableUpdate()
		{
			if (m_ETFSymbolTableUpdateDelegate != null)
			{
				m_ETFSymbolTableUpdateDelegate();
				return;
			}
		}

		internal IPxETFSymbolServiceEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ETFSymbolTableUpdateDelegate = null;
		}
	}
}
