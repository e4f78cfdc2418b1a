namespace NETDataEngine {
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Threading;
  
  
  /// <summary>
  /// Class to provide standard add/remove event sinking for service event handlers.
  /// </summary>
  internal sealed partial class IPxCurrencyDetailServiceEvents_EventProvider : IPxCurrencyDetailServiceEvents_Event, System.IDisposable {
        
    /// <summary>
    /// Reference to the source com interface implementation.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    
    /// <summary>
    /// List of IPxCurrencyDetailServiceEvents_SinkHelper objects representing 
    /// event handlers connected to the source.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// IConnectionPoint associated with the IPxCurrencyDetailServiceEvents sink interface.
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
      // Guid(byte[]) reads exactly these 16 bytes, in order, as the ID of the sink interface; any
      // other length throws ArgumentException.
      System.Guid g = new System.Guid(new byte[] {
                        80,
                        159,
                        41,
                        24,
                        52,
                        40,
                        250,
                        69,
                        140,
                        68,
                        111,
                        3,
                        224,
                        166,
                        17,
                        208});
      // Looks up the connection point on the COM source for that ID; the add and remove methods
      // both go through it.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out p);
      m_ConnectionPoint = p;
      // The list is created only here, so it is null exactly when the connection point is null.
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Implementation of the Add method for adding IPxCurrencyDetailServiceEvents event handlers.
    /// </summary>
    public void add_CurrencyTableUpdate(
      IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler handler) {
      // The lock on this instance makes Init, Advise and the list update one step for concurrent
      // callers.
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            // Init runs on the first add, and again after the last handler has been removed.
            Init();
        }

        // Every handler gets a separate helper and a separate Advise, so each one has its own
        // cookie.
        IPxCurrencyDetailServiceEvents_SinkHelper eventSinkHelper = new IPxCurrencyDetailServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        // Unadvise can only detach this helper with this cookie.
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_CurrencyTableUpdateDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxCurrencyDetailServiceEvents event handlers.
    /// </summary>
    public void remove_CurrencyTableUpdate(
      IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          // The count is read once; the loop breaks right after RemoveAt, so no item is skipped.
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxCurrencyDetailServiceEvents_SinkHelper eventSinkHelper = 
                (IPxCurrencyDetailServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Only the first equal delegate is removed, so a handler added twice needs two
            // removes; an unknown handler changes nothing.
            if ((eventSinkHelper.m_CurrencyTableUpdateDelegate != null) && 
                 (eventSinkHelper.m_CurrencyTableUpdateDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // Releasing and nulling both fields returns the provider to its first state, so
                // the next add calls Init again.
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
    public IPxCurrencyDetailServiceEvents_EventProvider(System.Object connectionPointContainer) {
      // Hold on to source reference so that we can attach and detach sinks.
      this.m_ConnectionPointContainer = 
          ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
    }

    /// <summary>
    /// Implement IDisposable.
    /// </summary>
    public void Dispose() {
      // SuppressFinalize keeps the finalizer from repeating this cleanup.
      Cleanup();
      System.GC.SuppressFinalize(this);
    }
  }
}
