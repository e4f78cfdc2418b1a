namespace NETDataEngine {
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Threading;
  
  
  /// <summary>
  /// Class to provide standard add/remove event sinking for service event handlers.
  /// </summary>
  internal sealed partial class IPxMarginCalcServiceEvents_EventProvider : IPxMarginCalcServiceEvents_Event, System.IDisposable {
        
    /// <summary>
    /// Reference to the source com interface implementation.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    
    /// <summary>
    /// List of IPxMarginCalcServiceEvents_SinkHelper objects representing 
    /// event handlers connected to the source.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// IConnectionPoint associated with the IPxMarginCalcServiceEvents sink interface.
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
      // Guid(byte[]) takes exactly these 16 bytes, in this order, as the sink interface ID; any
      // other length throws ArgumentException.
      System.Guid g = new System.Guid(new byte[] {
                        171,
                        122,
                        130,
                        183,
                        203,
                        85,
                        118,
                        78,
                        188,
                        28,
                        141,
                        213,
                        187,
                        97,
                        101,
                        49});
      // Gets the connection point for that ID from the COM source; the add and remove methods
      // depend on it.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out p);
      m_ConnectionPoint = p;
      // The list is set together with the connection point, so a null list means nothing is
      // connected.
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Implementation of the Add method for adding IPxMarginCalcServiceEvents event handlers.
    /// </summary>
    public void add_MarginCalcServiceUpdate(
      IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler handler) {
      // Locks this instance so that connection setup, Advise and the list update cannot interleave
      // with another add or remove.
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            Init();
        }

        // One helper and one Advise for each handler, so adding the same handler twice gives two
        // cookies.
        IPxMarginCalcServiceEvents_SinkHelper eventSinkHelper = new IPxMarginCalcServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        // This cookie is what Unadvise needs to detach the helper later.
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_MarginCalcServiceUpdateDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxMarginCalcServiceEvents event handlers.
    /// </summary>
    public void remove_MarginCalcServiceUpdate(
      IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          // The count is taken once, which skips nothing because the loop breaks right after
          // removing.
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxMarginCalcServiceEvents_SinkHelper eventSinkHelper = 
                (IPxMarginCalcServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Only the first equal delegate is removed, so a handler added twice stays connected
            // until it has been removed twice.
            if ((eventSinkHelper.m_MarginCalcServiceUpdateDelegate != null) && 
                 (eventSinkHelper.m_MarginCalcServiceUpdateDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // Nulling both fields here means the next add looks up the connection point again
                // through Init.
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
    public IPxMarginCalcServiceEvents_EventProvider(System.Object connectionPointContainer) {
      // Hold on to source reference so that we can attach and detach sinks.
      this.m_ConnectionPointContainer = 
          ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
    }

    /// <summary>
    /// Implement IDisposable.
    /// </summary>
    public void Dispose() {
      // SuppressFinalize stops the finalizer from running this cleanup again.
      Cleanup();
      System.GC.SuppressFinalize(this);
    }
  }
}
