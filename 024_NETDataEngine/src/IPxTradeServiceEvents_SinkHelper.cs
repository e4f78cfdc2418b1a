namespace NETDataEngine
{

    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <summary>This class responds to events sent by Object <see cref='NETDataEngine.IPxTradeService'/>.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxTradeServiceEvents_SinkHelper : IPxTradeServiceEvents
    {
    /// <summary>
    /// Null until the host assigns a handler; while it stays null, TradeTableUpdate calls are
    /// dropped without any effect.
    /// </summary>
    public IPxTradeServiceEvents_TradeTableUpdateEventHandler m_TradeTableUpdateDelegate;

    /// <summary>
    /// Null until the host assigns a handler; while it stays null, TradeUpdateException calls are
    /// dropped, so trade errors go unreported.
    /// </summary>
    public IPxTradeServiceEvents_TradeUpdateExceptionEventHandler m_TradeUpdateExceptionDelegate;

        /// <summary>Stores the connection cookie.</summary>
    public int m_dwCookie;

        /// <summary>
        ///  <para>
        ///   Member of interface <see cref="NETDataEngine.IPxTradeServiceEvents"/>
        ///  </para>
        /// </summary>
      /// <param name='a'>Corresponding .NET type : System.String</param>
      /// <param name='b'>Corresponding .NET type : <see cref="NETDataEngine.Services"/></param>
      /// <param name='c'>Corresponding .NET type : System.String</param>
      /// <param name='d'>Corresponding .NET type : System.String</param>
    public void TradeTableUpdate(string a, NETDataEngine.Services b, string c, string d)
    {
      // With no handler registered the call returns without error, which is how unhandled
      // notifications are ignored.
      if (null != m_TradeTableUpdateDelegate) {
        m_TradeTableUpdateDelegate(a, b, c, d);
        
        // Both paths end the method here; the return only makes the handled path explicit.
        return;
      }
    }

        /// <summary>
        ///  <para>
        ///   Member of interface <see cref="NETDataEngine.IPxTradeServiceEvents"/>
        ///  </para>
        /// </summary>
      /// <param name='a'>Corresponding .NET type : System.String</param>
      /// <param name='b'>Corresponding .NET type : <see cref="NETDataEngine.Services"/></param>
      /// <param name='c'>Corresponding .NET type : System.String</param>
      /// <param name='d'>Corresponding .NET type : System.String</param>
    public void TradeUpdateException(string a, NETDataEngine.Services b, string c, string d)
    {
      // A missing handler is not an error: the notification is discarded and nothing is raised
      // back to the sender.
      if (null != m_TradeUpdateExceptionDelegate) {
        m_TradeUpdateExceptionDelegate(a, b, c, d);
        
        return;
      }
    }

        /// <summary>Constructs new <see cref='NETDataEngine.IPxTradeServiceEvents_SinkHelper' /> instance.</summary>
    internal IPxTradeServiceEvents_SinkHelper() {
			// Zero means no connection cookie is held yet; it is replaced with the value returned
			// when the sink is connected.
			this.m_dwCookie = 0;
      this.m_TradeTableUpdateDelegate = null;
      this.m_TradeUpdateExceptionDelegate = null;
		}
	}

  
}
