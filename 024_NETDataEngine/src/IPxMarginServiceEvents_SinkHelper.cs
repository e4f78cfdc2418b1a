namespace NETDataEngine
{

    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <summary>This class responds to events sent by Object <see cref='NETDataEngine.IPxMarginService'/>.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxMarginServiceEvents_SinkHelper : IPxMarginServiceEvents
    {
    /// <summary>
    /// Each of the four handler fields is independent; any subset may be registered, and the rest
    /// stay null.
    /// </summary>
    public IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler m_MarginCallHistoryUpdateDelegate;

    public IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler m_MarginDebitInterestUpdateDelegate;

    public IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler m_MarginRequirementAccountUpdateDelegate;

    public IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler m_MarginRequirementAdHocUpdateDelegate;

        /// <summary>Stores the connection cookie.</summary>
    public int m_dwCookie;

         /// <summary>
        ///  <para>
        ///   Member of interface <see cref="NETDataEngine.IPxMarginServiceEvents"/>
        ///  </para>
        /// </summary>
      /// <param name='a'>Corresponding .NET type : System.String</param>
    public void MarginCallHistoryUpdate(string a)
    {
      // Skipping a null handler keeps an unhandled margin-call notification from throwing a
      // NullReferenceException back into the COM caller.
      if (null != m_MarginCallHistoryUpdateDelegate) {
        m_MarginCallHistoryUpdateDelegate(a);
        
        return;
      }
    }

         /// <summary>
        ///  <para>
        ///   Member of interface <see cref="NETDataEngine.IPxMarginServiceEvents"/>
        ///  </para>
        /// </summary>
      /// <param name='a'>Corresponding .NET type : System.String</param>
    public void MarginDebitInterestUpdate(string a)
    {
      // Same rule as the other events: no handler means the debit-interest update is ignored.
      if (null != m_MarginDebitInterestUpdateDelegate) {
        m_MarginDebitInterestUpdateDelegate(a);
        
        return;
      }
    }

         /// <summary>
        ///  <para>
        ///   Member of interface <see cref="NETDataEngine.IPxMarginServiceEvents"/>
        ///  </para>
        /// </summary>
      /// <param name='a'>Corresponding .NET type : System.String</param>
      /// <param name='b'>Corresponding .NET type : System.String</param>
    public void MarginRequirementAccountUpdate(string a, string b)
    {
      // The two string arguments are passed through unchanged and in the same order.
      if (null != m_MarginRequirementAccountUpdateDelegate) {
        m_MarginRequirementAccountUpdateDelegate(a, b);
        
        return;
      }
    }

         /// <summary>
        ///  <para>
        ///   Member of interface <see cref="NETDataEngine.IPxMarginServiceEvents"/>
        ///  </para>
        /// </summary>
      /// <param name='a'>Corresponding .NET type : System.String</param>
      /// <param name='b'>Corresponding .NET type : System.String</param>
      /// <param name='c'>Corresponding .NET type : System.String</param>
    public void MarginRequirementAdHocUpdate(string a, string b, string c)
    {
      // The three string arguments go to the handler exactly as received; nothing here checks them
      // for null or empty values.
      if (null != m_MarginRequirementAdHocUpdateDelegate) {
        m_MarginRequirementAdHocUpdateDelegate(a, b, c);
        
        return;
      }
    }

        /// <summary>Constructs new <see cref='NETDataEngine.IPxMarginServiceEvents_SinkHelper' /> instance.</summary>
    internal IPxMarginServiceEvents_SinkHelper() {
			// Zero marks the sink as not yet connected; the real cookie is stored once the
			// connection is made.
			this.m_dwCookie = 0;
      // All handlers start null, so every margin notification is ignored until a handler is
      // assigned.
      this.m_MarginCallHistoryUpdateDelegate = null;
      this.m_MarginDebitInterestUpdateDelegate = null;
      this.m_MarginRequirementAccountUpdateDelegate = null;
      this.m_MarginRequirementAdHocUpdateDelegate = null;
		}
	}

  
}
