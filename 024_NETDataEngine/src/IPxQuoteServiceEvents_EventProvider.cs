namespace NETDataEngine {
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Threading;
  
  
  /// <summary>
  /// Class to provide standard add/remove event sinking for service event handlers.
  /// </summary>
  internal sealed partial class IPxQuoteServiceEvents_EventProvider : IPxQuoteServiceEvents_Event, System.IDisposable {
        
    /// <summary>
    /// Reference to the source com interface implementation.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    
    /// <summary>
    /// List of IPxQuoteServiceEvents_SinkHelper objects representing 
    /// event handlers connected to the source.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// IConnectionPoint associated with the IPxQuoteServiceEvents sink interface.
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
                        81,
                        123,
                        216,
                        147,
                        62,
                        150,
                        213,
                        17,
                        139,
                        93,
                        0,
                        80,
                        218,
                        11,
                        242,
                        174});
      // One connection point serves all six event kinds of this interface, so every add and remove
      // pair below shares it.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out p);
      m_ConnectionPoint = p;
      // Helpers for every event kind go into this one list, created at the same moment as the
      // connection point.
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Implementation of the Add method for adding IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void add_QuoteTableUpdate(
      IPxQuoteServiceEvents_QuoteTableUpdateEventHandler handler) {
      // The lock is on this instance and is shared by all twelve add and remove methods, so they
      // run one at a time.
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            // Init runs only when nothing is connected: on the first add of any kind, or after the
            // last helper of any kind has gone.
            Init();
        }

        // Each helper carries the delegate of one event kind, and its other delegate fields stay
        // null.
        IPxQuoteServiceEvents_SinkHelper eventSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        // The cookie returned by Advise is the only key Unadvise takes for this helper.
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_QuoteTableUpdateDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        // Exit sits in finally, so an exception from Init or Advise still releases the lock, and
        // in that case the helper is never listed.
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void remove_QuoteTableUpdate(
      IPxQuoteServiceEvents_QuoteTableUpdateEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          // Count covers the helpers of all event kinds, not just the kind being removed.
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxQuoteServiceEvents_SinkHelper eventSinkHelper = 
                (IPxQuoteServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // The null check skips helpers that belong to other event kinds, because only one
            // delegate field is set in each.
            if ((eventSinkHelper.m_QuoteTableUpdateDelegate != null) && 
                 (eventSinkHelper.m_QuoteTableUpdateDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // Count equal to 1 means this helper was the only one of any kind, so the
                // connection point stays held while another kind is still subscribed.
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                // With the list null, a later remove of any kind finds nothing and does nothing.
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
    /// Implementation of the Add method for adding IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void add_QuoteTableUpdateComplete(
      IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            // On the first subscription of any kind, this creates the connection point that all
            // the other kinds then reuse.
            Init();
        }

        IPxQuoteServiceEvents_SinkHelper eventSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        eventSinkHelper.m_dwCookie = cookie;
        // The cookie and the delegate are set on the helper before it is listed, so remove never
        // sees a helper without them.
        eventSinkHelper.m_QuoteTableUpdateCompleteDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void remove_QuoteTableUpdateComplete(
      IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          // Reading the count once does not skip items, because the loop stops as soon as it
          // removes one.
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxQuoteServiceEvents_SinkHelper eventSinkHelper = 
                (IPxQuoteServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Delegate.Equals compares target and method, so removing passes only when given the
            // same target and method as the add.
            if ((eventSinkHelper.m_QuoteTableUpdateCompleteDelegate != null) && 
                 (eventSinkHelper.m_QuoteTableUpdateCompleteDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // The connection point is released only when the last helper goes, whatever its
                // event kind.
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
    /// Implementation of the Add method for adding IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void add_ReadyToStream(
      IPxQuoteServiceEvents_ReadyToStreamEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            Init();
        }

        IPxQuoteServiceEvents_SinkHelper eventSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        // Stored with the helper so that the matching remove can pass it to Unadvise.
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_ReadyToStreamDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void remove_ReadyToStream(
      IPxQuoteServiceEvents_ReadyToStreamEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxQuoteServiceEvents_SinkHelper eventSinkHelper = 
                (IPxQuoteServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Only the first matching helper is removed; a handler added twice stays connected
            // until it has been removed twice.
            if ((eventSinkHelper.m_ReadyToStreamDelegate != null) && 
                 (eventSinkHelper.m_ReadyToStreamDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // Releasing and nulling here makes the next add of any kind call Init and look up
                // the connection point again.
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
    /// Implementation of the Add method for adding IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void add_StreamingStatus(
      IPxQuoteServiceEvents_StreamingStatusEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            // No connection point exists yet, or the last helper was removed, so it is looked up
            // before Advise.
            Init();
        }

        IPxQuoteServiceEvents_SinkHelper eventSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_StreamingStatusDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void remove_StreamingStatus(
      IPxQuoteServiceEvents_StreamingStatusEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxQuoteServiceEvents_SinkHelper eventSinkHelper = 
                (IPxQuoteServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Helpers of the other five kinds have this field null and are passed over.
            if ((eventSinkHelper.m_StreamingStatusDelegate != null) && 
                 (eventSinkHelper.m_StreamingStatusDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // Reached only when this handler's helper was the whole list.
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
    /// Implementation of the Add method for adding IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void add_QuoteUpdateIntervalChanged(
      IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            // Init also creates the list that the Add below writes to.
            Init();
        }

        IPxQuoteServiceEvents_SinkHelper eventSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_QuoteUpdateIntervalChangedDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void remove_QuoteUpdateIntervalChanged(
      IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxQuoteServiceEvents_SinkHelper eventSinkHelper = 
                (IPxQuoteServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // A handler that was never added, or was already removed, finds no match and leaves
            // the list unchanged.
            if ((eventSinkHelper.m_QuoteUpdateIntervalChangedDelegate != null) && 
                 (eventSinkHelper.m_QuoteUpdateIntervalChangedDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // After this, the list is null as well as the connection point, which is the state
                // the add methods check for.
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
    /// Implementation of the Add method for adding IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void add_UpdateNetStreamingBalance(
      IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Demand create the connection point.
        if (this.m_ConnectionPoint == null) {
            Init();
        }

        IPxQuoteServiceEvents_SinkHelper eventSinkHelper = new IPxQuoteServiceEvents_SinkHelper();
        int cookie = 0;
        // Advise the connection point on the new.
        this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
        // Each added handler has its own cookie, so removing one leaves the others advised.
        eventSinkHelper.m_dwCookie = cookie;
        eventSinkHelper.m_UpdateNetStreamingBalanceDelegate = handler;
        // Remember our event sink so that we can release all event handlers later.
        this.m_aEventSinkHelpers.Add(eventSinkHelper);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Implementation of the Remove method for removing IPxQuoteServiceEvents event handlers.
    /// </summary>
    public void remove_UpdateNetStreamingBalance(
      IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler handler) {
      Monitor.Enter(this);
      try {
        // Loop through all event handlers looking for a matching handler.
        if (this.m_aEventSinkHelpers != null) {
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; index++) {
            IPxQuoteServiceEvents_SinkHelper eventSinkHelper = 
                (IPxQuoteServiceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Matching is by delegate equality, not by the reference of the helper object.
            if ((eventSinkHelper.m_UpdateNetStreamingBalanceDelegate != null) && 
                 (eventSinkHelper.m_UpdateNetStreamingBalanceDelegate.Equals(handler))) {
              // We found the matching handler, unhook it from the connection point.
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // Release the connect point if this is the last handler that 
              // we are removing.
              if (count == 1) {
                // This runs only after the last subscription of any of the six kinds is removed.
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
    public IPxQuoteServiceEvents_EventProvider(System.Object connectionPointContainer) {
      // Hold on to source reference so that we can attach and detach sinks.
      this.m_ConnectionPointContainer = 
          ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
    }

    /// <summary>
    /// Implement IDisposable.
    /// </summary>
    public void Dispose() {
      // SuppressFinalize stops the finalizer from running this cleanup a second time.
      Cleanup();
      System.GC.SuppressFinalize(this);
    }
  }
}
