namespace NETDataEngine {
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Threading;
  
  
  /// <summary>
  /// Class to provide standard add/remove event sinking for service event handlers.
  /// </summary>
  internal sealed partial class IPxETFSymbolServiceEvents_EventProvider : IPxETFSymbolServiceEvents_Event, System.IDisposable {
        
    /// <summary>
    /// Reference to the source com interface implementation.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    
    /// <summary>
    /// List of IPxETFSymbolServiceEvents_SinkHelper objects representing 
    /// event handlers connected to the source.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// IConnectionPoint associated with the IPxETFSymbolServiceEvents sink interface.
    /// </summary>
    /// <remarks>
    /// This member is not initialized unless the first event handler subscribes to the 
    /// interface. From that point on it is initialized and held.
    /// </remarks>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    
    /// <summary>
    /// Demand creates a connection point for this sink interface.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint p = null;
      // Guid(byte[]) reads exactly these 16 bytes, in this order, as the ID of the sink interface;
      // an array of any other length throws ArgumentException.
      System.Guid g = new System.Guid(new byte[] {
                        224,
                        117,
                        97,
                        248,
                        52,
                        6,
                        153,
                        67,
                        141,
                        9,
                        198,
                        122,
                        216,
                        104,
                        246,
                        145});
      // Asks the COM source for the connection point that matches that interface ID; every add and
      // remove below works through the result.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out p);
      m_ConnectionPoint = p;
      // The list is created together with the connection point, so the two are either both null or
      // both set.
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Implementation of the Add method for adding IPxETFSymbolServiceEvents event handlers.
    /// </summary>
    public void add_ETFSymbolTableUpdate(
      IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler handler) {
      // Locks on this instance so that Init, Advise and the list update happen as one step against
      // a concurrent add or remove.
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            Init();
        }

        // Each handler gets its own sink helper and its own Advise call, so two handlers mean two
        // cookies.
        IPxETFSymbolServiceEvents_SinkHelper eventSinkHelper = new IPxETFSymbolServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        // Unadvise accepts only this cookie, so it has to stay with the helper until removal.
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_ETFSymbolTableUpdateDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxETFSymbolServiceEvents event handlers.
    /// </summary>
    public void remove_ETFSymbolTableUpdate(
      IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          // Count is read once, which skips nothing because the loop breaks right after RemoveAt.
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxETFSymbolServiceEvents_SinkHelper eventSinkHelper = 
                (IPxETFSymbolServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Only the first matching helper is removed, so a handler added twice needs two
            // removes; a handler that was never added changes nothing.
            if ((eventSinkHelper.m_ETFSymbolTableUpdateDelegate != null) && 
                 (eventSinkHelper.m_ETFSymbolTableUpdateDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // Nulling both fields puts the provider back in its first state, so the next add
                // calls Init again.
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
              }
              // Break out of the loop.
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public IPxETFSymbolServiceEvents_EventProvider(System.Object connectionPointContainer) {
      // Hold on to source reference so that we can attach and detach sinks.
      this.m_ConnectionPointContainer = 
          ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
    }

    /// <summary>
    /// Implement IDisposable.
    /// </summary>
    public void Dispose() {
      // SuppressFinalize keeps the same cleanup from running a second time on the finalizer
      // thread.
      Cleanup();
      System.GC.SuppressFinalize(this);
    }
  }
}
