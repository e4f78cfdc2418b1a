/*
 * Bridges COM connection-point events to .NET delegates. IPxDataEngineEvents_EventProvider keeps a
 * weak reference to a connection point container. Each add_ call finds the connection point on
 * first use, creates a fresh IPxDataEngineEvents_SinkHelper, advises it, and stores the handler in
 * that helper's one matching delegate field along with the returned cookie. The source calls the
 * event's method on each advised helper, and only the helper whose matching field is set forwards
 * the call. remove_ calls unadvise the first helper holding an equal handler and, once no helpers
 * remain, release the connection point so the next add_ starts over.
 */
namespace Interop.DataEngine {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Sink helper is a helper object that implements the IPxDataEngineEvents dispinterface and is advised
    /// onto a connection point.
    ///</summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPxDataEngineEvents_SinkHelper : IPxDataEngineEvents {
        
        /// <summary>
        /// Set only by add_LoginComplete on a helper created for that handler. It stays null on
        /// helpers created for other events, so LoginComplete calls reaching them do nothing.
        /// </summary>
        public IPxDataEngineEvents_LoginCompleteEventHandler m_LoginCompleteDelegate;
        
        /// <summary>
        /// Holds the handler only on a helper advised by add_LineDropped; it is null on every other
        /// helper.
        /// </summary>
        public IPxDataEngineEvents_LineDroppedEventHandler m_LineDroppedDelegate;
        
        public IPxDataEngineEvents_CredentialsTimedoutEventHandler m_CredentialsTimedoutDelegate;
        
        public IPxDataEngineEvents_RequestStartedEventHandler m_RequestStartedDelegate;
        
        public IPxDataEngineEvents_RequestCompleteEventHandler m_RequestCompleteDelegate;
        
        public IPxDataEngineEvents_LogoutCompleteEventHandler m_LogoutCompleteDelegate;
        
        public IPxDataEngineEvents_ConfigurationReceivedEventHandler m_ConfigurationReceivedDelegate;
        
        public IPxDataEngineEvents_LoginRequiredEventHandler m_LoginRequiredDelegate;
        
        /// <summary>
        /// Cookie that IConnectionPoint.Advise returned when this helper was connected. The remove_
        /// methods pass it to Unadvise to disconnect exactly this helper and no other. It is zero
        /// until Advise fills it in.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The connection point calls this on every advised helper, whatever event that helper was
        /// added for. The null check turns the call into a no-op except on the helper created by
        /// add_LoginComplete, which passes statusCode on unchanged.
        /// </summary>
        public void LoginComplete(LoginStatusCodes statusCode) {
            if ((this.m_LoginCompleteDelegate != null)) {
                this.m_LoginCompleteDelegate(statusCode);
            }
        }
        
        /// <summary>
        /// Only a helper created by add_LineDropped has a non-null delegate here, so only that
        /// helper reacts.
        /// </summary>
        public void LineDropped() {
            if ((this.m_LineDroppedDelegate != null)) {
                this.m_LineDroppedDelegate();
            }
        }
        
        /// <summary>
        /// Same forwarding rule: other helpers receive the call but their field is null.
        /// </summary>
        public void CredentialsTimedout() {
            if ((this.m_CredentialsTimedoutDelegate != null)) {
                this.m_CredentialsTimedoutDelegate();
            }
        }
        
        /// <summary>
        /// Passes requestId and requestName through unchanged to the handler registered by
        /// add_RequestStarted, if this helper has one.
        /// </summary>
        public void RequestStarted(int requestId, string requestName) {
            if ((this.m_RequestStartedDelegate != null)) {
                this.m_RequestStartedDelegate(requestId, requestName);
            }
        }
        
        /// <summary>
        /// Forwards requestId and status only on a helper registered through add_RequestComplete.
        /// </summary>
        public void RequestComplete(int requestId, int status) {
            if ((this.m_RequestCompleteDelegate != null)) {
                this.m_RequestCompleteDelegate(requestId, status);
            }
        }
        
        /// <summary>
        /// Forwards status only on a helper registered through add_LogoutComplete.
        /// </summary>
        public void LogoutComplete(int status) {
            if ((this.m_LogoutCompleteDelegate != null)) {
                this.m_LogoutCompleteDelegate(status);
            }
        }
        
        /// <summary>
        /// Forwards status only on a helper registered through add_ConfigurationReceived.
        /// </summary>
        public void ConfigurationReceived(int status) {
            if ((this.m_ConfigurationReceivedDelegate != null)) {
                this.m_ConfigurationReceivedDelegate(status);
            }
        }
        
        /// <summary>
        /// Forwards the call only on a helper registered through add_LoginRequired.
        /// </summary>
        public void LoginRequired() {
            if ((this.m_LoginRequiredDelegate != null)) {
                this.m_LoginRequiredDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so helpers are created only inside this assembly; here the provider's add_
        /// methods create them. The explicit zero and null assignments equal the field defaults.
        /// The cookie stays zero until Advise returns one.
        /// </summary>
        internal IPxDataEngineEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_LoginCompleteDelegate = null;
            this.m_LineDroppedDelegate = null;
            this.m_CredentialsTimedoutDelegate = null;
            this.m_RequestStartedDelegate = null;
            this.m_RequestCompleteDelegate = null;
            this.m_LogoutCompleteDelegate = null;
            this.m_ConfigurationReceivedDelegate = null;
            this.m_LoginRequiredDelegate = null;
        }
    }
}

namespace Interop.DataEngine {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;
    using ComTypes = System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    ///Event Wrapper Class for IPxDataEngineEvents dispinterface.
    ///</summary>
    internal sealed partial class IPxDataEngineEvents_EventProvider : IPxDataEngineEvents_Event, IDisposable {
        
        /// <summary>
        /// Held weakly, so the provider does not keep the COM container alive. Init reads Target
        /// each time it runs, so the container must still be reachable whenever the connection
        /// point has to be looked up again.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// One entry per successful add_ call, across all eight events, in order of registration.
        /// It is null before the first add and again after the last helper is removed or Dispose
        /// runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Also acts as the lazy-init flag: a null value makes the next add_ call run Init before
        /// Advise.
        /// </summary>
        private ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the event connection point and starts an empty helper list. The add_ methods
        /// call it under the lock whenever m_ConnectionPoint is null, including after a remove_
        /// call has released the connection point.
        /// </summary>
        private void Init() {
            ComTypes.IConnectionPoint pCP = null;
            // These fixed bytes form the interface id passed to FindConnectionPoint, which selects
            // which connection point the container returns. Changing them changes the lookup.
            Guid tmp = new Guid(new byte[] {
                    96,
                    46,
                    55,
                    243,
                    122,
                    146,
                    213,
                    17,
                    139,
                    92,
                    0,
                    80,
                    218,
                    11,
                    242,
                    174});
            ((ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((ComTypes.IConnectionPoint)(pCP));
            // A new list is safe to create each time: every path that clears m_ConnectionPoint
            // clears this list too, so no registered helper is lost.
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Every call creates and advises its own helper. Adding the same handler twice therefore
        /// makes two connections, and the handler runs twice per event.
        /// </summary>
        public void add_LoginComplete(IPxDataEngineEvents_LoginCompleteEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                // This is the same monitor that Dispose takes with lock(this), so adds, removes
                // and disposal never interleave.
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                // If Advise throws, the helper never enters the list and the finally block still
                // releases the lock. The connection point found by Init stays cached for the next
                // attempt.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                // Combining with a null first argument yields value itself. The field therefore
                // holds exactly the handler, which lets the Equals test in remove_LoginComplete
                // match it later.
                tmpSinkHelper.m_LoginCompleteDelegate = ((IPxDataEngineEvents_LoginCompleteEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_LoginCompleteDelegate, value)));
                // The helper is listed only after Advise succeeded and its cookie is stored, so
                // every list entry can be unadvised.
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes only the first helper whose LoginComplete delegate equals value. If nothing
        /// matches, or nothing was ever added, the call does nothing.
        /// </summary>
        public void remove_LoginComplete(IPxDataEngineEvents_LoginCompleteEventHandler value) {
            try {
                Monitor.Enter(this);
                // Null when no handler has been added yet or the last one was removed; in that
                // case there is nothing to unadvise.
                if ((null != this.m_aEventSinkHelpers)) {
                    // count is read before RemoveAt and covers the helpers of all events,
                    // including the one about to be removed.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Helpers registered for other events have a null field here and are
                        // skipped. A handler added under a different event name is therefore never
                        // removed by this method.
                        if (((null != tmpSinkHelper.m_LoginCompleteDelegate) 
                                    && tmpSinkHelper.m_LoginCompleteDelegate.Equals(value))) {
                            // The entry leaves the list before Unadvise runs. The loop always
                            // breaks right after, so the shifted indices are never read.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // Example: with one LoginComplete and two RequestStarted helpers,
                            // count is 3, so removing the LoginComplete one keeps the shared
                            // connection point open. When count is 1, the list is now empty and
                            // the code falls through to release it.
                            if ((count > 1)) {
                                break;
                            }
                            // Releases the runtime wrapper for the connection point and clears
                            // both fields. The next add_ call then runs Init and looks the
                            // connection point up again.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// Follows the add_LoginComplete steps: a new helper, its own Advise cookie, and only
        /// m_LineDroppedDelegate set.
        /// </summary>
        public void add_LineDropped(IPxDataEngineEvents_LineDroppedEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                // Combine(null, value) returns value, which is what remove_LineDropped compares
                // against.
                tmpSinkHelper.m_LineDroppedDelegate = ((IPxDataEngineEvents_LineDroppedEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_LineDroppedDelegate, value)));
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Mirrors remove_LoginComplete for LineDropped: only the first equal handler is removed.
        /// </summary>
        public void remove_LineDropped(IPxDataEngineEvents_LineDroppedEventHandler value) {
            try {
                Monitor.Enter(this);
                if ((null != this.m_aEventSinkHelpers)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((null != tmpSinkHelper.m_LineDroppedDelegate) 
                                    && tmpSinkHelper.m_LineDroppedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // Example: with one LineDropped and one LoginRequired helper, count is
                            // 2, so removing the LineDropped one leaves the connection point open
                            // for the other.
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// Same steps as the other add_ methods, with only m_CredentialsTimedoutDelegate filled on
        /// the new helper.
        /// </summary>
        public void add_CredentialsTimedout(IPxDataEngineEvents_CredentialsTimedoutEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                // The stored delegate equals value, which is the match remove_CredentialsTimedout
                // relies on.
                tmpSinkHelper.m_CredentialsTimedoutDelegate = ((IPxDataEngineEvents_CredentialsTimedoutEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_CredentialsTimedoutDelegate, value)));
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvises the first helper holding an equal CredentialsTimedout handler; an unmatched
        /// value leaves everything unchanged.
        /// </summary>
        public void remove_CredentialsTimedout(IPxDataEngineEvents_CredentialsTimedoutEventHandler value) {
            try {
                Monitor.Enter(this);
                if ((null != this.m_aEventSinkHelpers)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((null != tmpSinkHelper.m_CredentialsTimedoutDelegate) 
                                    && tmpSinkHelper.m_CredentialsTimedoutDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // Other helpers remain, of any event, so the shared connection point
                            // must stay open.
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// A new helper per call, advised separately, with only m_RequestStartedDelegate filled.
        /// </summary>
        public void add_RequestStarted(IPxDataEngineEvents_RequestStartedEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_RequestStartedDelegate = ((IPxDataEngineEvents_RequestStartedEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_RequestStartedDelegate, value)));
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one RequestStarted registration per call. A handler added twice needs two remove
        /// calls before it stops running.
        /// </summary>
        public void remove_RequestStarted(IPxDataEngineEvents_RequestStartedEventHandler value) {
            try {
                Monitor.Enter(this);
                if ((null != this.m_aEventSinkHelpers)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((null != tmpSinkHelper.m_RequestStartedDelegate) 
                                    && tmpSinkHelper.m_RequestStartedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // The connection point is released only when this was the last helper
                            // in the list.
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// A new helper per call, with only m_RequestCompleteDelegate filled and the Advise cookie
        /// saved for later removal.
        /// </summary>
        public void add_RequestComplete(IPxDataEngineEvents_RequestCompleteEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_RequestCompleteDelegate = ((IPxDataEngineEvents_RequestCompleteEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_RequestCompleteDelegate, value)));
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches by delegate equality on the RequestComplete field only, then unadvises by the
        /// stored cookie.
        /// </summary>
        public void remove_RequestComplete(IPxDataEngineEvents_RequestCompleteEventHandler value) {
            try {
                Monitor.Enter(this);
                if ((null != this.m_aEventSinkHelpers)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((null != tmpSinkHelper.m_RequestCompleteDelegate) 
                                    && tmpSinkHelper.m_RequestCompleteDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // count still includes the removed helper, so a value above 1 means at
                            // least one helper is still connected.
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// A new helper per call, with only m_LogoutCompleteDelegate filled.
        /// </summary>
        public void add_LogoutComplete(IPxDataEngineEvents_LogoutCompleteEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_LogoutCompleteDelegate = ((IPxDataEngineEvents_LogoutCompleteEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_LogoutCompleteDelegate, value)));
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvises the first helper holding an equal LogoutComplete handler; the rest of the list
        /// is untouched.
        /// </summary>
        public void remove_LogoutComplete(IPxDataEngineEvents_LogoutCompleteEventHandler value) {
            try {
                Monitor.Enter(this);
                if ((null != this.m_aEventSinkHelpers)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((null != tmpSinkHelper.m_LogoutCompleteDelegate) 
                                    && tmpSinkHelper.m_LogoutCompleteDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // The last helper is gone: the connection point is released and both
                            // fields reset so that Init runs again on the next add.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// A new helper per call, with only m_ConfigurationReceivedDelegate filled.
        /// </summary>
        public void add_ConfigurationReceived(IPxDataEngineEvents_ConfigurationReceivedEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_ConfigurationReceivedDelegate = ((IPxDataEngineEvents_ConfigurationReceivedEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_ConfigurationReceivedDelegate, value)));
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first matching ConfigurationReceived registration. When it was the only
        /// helper left, the connection point is released.
        /// </summary>
        public void remove_ConfigurationReceived(IPxDataEngineEvents_ConfigurationReceivedEventHandler value) {
            try {
                Monitor.Enter(this);
                if ((null != this.m_aEventSinkHelpers)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((null != tmpSinkHelper.m_ConfigurationReceivedDelegate) 
                                    && tmpSinkHelper.m_ConfigurationReceivedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// A new helper per call, with only m_LoginRequiredDelegate filled.
        /// </summary>
        public void add_LoginRequired(IPxDataEngineEvents_LoginRequiredEventHandler value) {
            IPxDataEngineEvents_SinkHelper tmpSinkHelper;
            int dwCookie = 0;
            try {
                Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new IPxDataEngineEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_LoginRequiredDelegate = ((IPxDataEngineEvents_LoginRequiredEventHandler)(System.Delegate.Combine(tmpSinkHelper.m_LoginRequiredDelegate, value)));
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first matching LoginRequired registration, following the same release rule
        /// as the other remove_ methods.
        /// </summary>
        public void remove_LoginRequired(IPxDataEngineEvents_LoginRequiredEventHandler value) {
            try {
                Monitor.Enter(this);
                if ((null != this.m_aEventSinkHelpers)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        IPxDataEngineEvents_SinkHelper tmpSinkHelper = ((IPxDataEngineEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((null != tmpSinkHelper.m_LoginRequiredDelegate) 
                                    && tmpSinkHelper.m_LoginRequiredDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // Reached only when count was 1, meaning this helper was the last one
                            // of any event.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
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
        /// The cast throws InvalidCastException when containerObject does not expose
        /// IConnectionPointContainer, so no provider is built in that case. No connection point is
        /// looked up here; the lookup waits for the first add_ call.
        /// </summary>
        public IPxDataEngineEvents_EventProvider(object containerObject) {
            this.m_wkConnectionPointContainer = new WeakReference(((ComTypes.IConnectionPointContainer)(containerObject)), false);
        }
        
        /// <summary>
        /// Sinks that are still advised are unadvised here through Cleanup, as the finalizer does,
        /// the connection point is released and dropped, and finalization is suppressed.
        /// </summary>
        public void Dispose() {
            // Uses the same monitor as the add_ and remove_ methods, so disposal cannot overlap an
            // add or a remove.
            lock (this) {
                Cleanup();
                // With both fields null, a later add_ call would run Init again rather than reuse
                // the old connection point.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            // Runs outside the lock; it only tells the runtime to skip this object's finalizer.
            GC.SuppressFinalize(this);
        }
    }
}

namespace Interop.DataEngine {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Sink helper is a helper object that implements the IPxAccountServiceEvents dispinterface and is advised
    /// onto a connection point.
    ///</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IPxAccountServiceEvents_SinkHelper : IPxAccountServiceEvents {
        
        /// <summary>
        /// Each delegate field serves one account-service event. A null field makes the matching
        /// method a no-op, so a helper reacts only to events whose field has been set.
        /// </summary>
        public IPxAccountServiceEvents_AccountListUpdatedEventHandler m_AccountListUpdatedDelegate;
        
        public IPxAccountServiceEvents_NewAccountReceivedEventHandler m_NewAccountReceivedDelegate;
        
        public IPxAccountServiceEvents_NoAccountsEventHandler m_NoAccountsDelegate;
        
        public IPxAccountServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate;
        
        public IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler m_AccountDisplayColumnNameChangedDelegate;
        
        /// <summary>
        /// Cookie from Advise, zero until assigned; Unadvise needs it to disconnect this helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Passes status and accountID through unchanged when a handler is set.
        /// </summary>
        public void AccountListUpdated(int status, string accountID) {
            if ((this.m_AccountListUpdatedDelegate != null)) {
                this.m_AccountListUpdatedDelegate(status, accountID);
            }
        }
        
        /// <summary>
        /// Passes newAccountID through when a handler is set, and otherwise ignores the call.
        /// </summary>
        public void NewAccountReceived(string newAccountID) {
            if ((this.m_NewAccountReceivedDelegate != null)) {
                this.m_NewAccountReceivedDelegate(newAccountID);
            }
        }
        
        /// <summary>
        /// Has no arguments; it forwards only if m_NoAccountsDelegate is set.
        /// </summary>
        public void NoAccounts() {
            if ((this.m_NoAccountsDelegate != null)) {
                this.m_NoAccountsDelegate();
            }
        }
        
        /// <summary>
        /// Passes type and reason through unchanged when a handler is set.
        /// </summary>
        public void RequestFailed(int type, string reason) {
            if ((this.m_RequestFailedDelegate != null)) {
                this.m_RequestFailedDelegate(type, reason);
            }
        }
        
        /// <summary>
        /// Passes newColumnName through when a handler is set.
        /// </summary>
        public void AccountDisplayColumnNameChanged(string newColumnName) {
            if ((this.m_AccountDisplayColumnNameChangedDelegate != null)) {
                this.m_AccountDisplayColumnNameChangedDelegate(newColumnName);
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates these helpers. All fields start null and the
        /// cookie starts at zero until the helper is advised.
        /// </summary>
        internal IPxAccountServiceEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_AccountListUpdatedDelegate = null;
            this.m_NewAccountReceivedDelegate = null;
            this.m_NoAccountsDelegate = null;
            this.m_RequestFailedDelegate = null;
            this.m_AccountDisplayColumnNameChangedDelegate = null;
        }
    }
}
