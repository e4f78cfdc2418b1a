/*
 * Bridges COM connection-point events to .NET delegates for several event interfaces. Each
 * EventProvider keeps only a weak reference to its connection-point container and does no COM work
 * until the first handler is added. At that point Init looks up the connection point for one fixed
 * interface GUID and creates the sink list. Every add creates a fresh SinkHelper, Advises it,
 * stores the returned cookie on it and keeps it in the list, and each SinkHelper forwards incoming
 * COM calls to its delegate field when one is set. A remove finds the first helper whose delegate
 * equals the handler and unadvises it by cookie; when that was the last helper, it releases the
 * connection point and clears both fields so the next add starts over. All adds and removes lock
 * on the provider instance.
 */
namespace Interop.DataEngine
{
    internal sealed partial class IPxAccountServiceEvents_EventProvider : Interop.DataEngine.IPxAccountServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the COM container alive by itself. Init dereferences
        /// Target, so the container must still be reachable when the first handler is added; if
        /// Target is null, the FindConnectionPoint call throws NullReferenceException.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One helper per added handler, shared across all of this provider's events. It is null
        /// until the first add and null again after the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet initialised or already torn down. Add methods test this field before
        /// calling Init, while remove methods test the list instead.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called only from the add methods, inside the lock, and only when m_ConnectionPoint is
        /// null. That means a second add never repeats the lookup.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // These 16 bytes are the IID of the outgoing event interface whose connection point is
            // wanted. The Guid constructor requires an array of exactly 16 bytes.
            System.Guid guid = new System.Guid(new byte[] { 99, 185, 164, 36, 1, 180, 213, 17, 147, 62, 0, 192, 79, 23, 111, 187 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            // The field is assigned only after the lookup returns. If FindConnectionPoint throws,
            // m_ConnectionPoint stays null and the next add simply retries Init.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            // Creating the list after the connection point is set makes both fields non-null
            // together once Init completes.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call registers a separate sink with its own cookie, even for a delegate that is
        /// already registered. Adding handler X twice gives two helpers and two Advise calls, so X
        /// runs twice per event.
        /// </summary>
        public void add_AccountListUpdated(Interop.DataEngine.IPxAccountServiceEvents_AccountListUpdatedEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxAccountServiceEvents_SinkHelper();
                int dwCookie = 0;
                // The delegate is stored only after Advise returns. The sink methods return early
                // while their delegate field is still null, so an event arriving in that gap is
                // dropped rather than throwing.
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                // The cookie is the only handle the remove method has for Unadvise, so it must be
                // stored on the helper that was advised.
                rEventSink.m_dwCookie = dwCookie;
                // Combine with a null first argument returns value itself, so the helper ends up
                // holding exactly the caller's delegate. The Equals test in the remove method
                // relies on that.
                rEventSink.m_AccountListUpdatedDelegate = (Interop.DataEngine.IPxAccountServiceEvents_AccountListUpdatedEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_AccountListUpdatedDelegate, (System.Delegate)value);
                // If Advise throws, control never reaches this line, so the list is unchanged and
                // holds no helper without a cookie.
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        /// <summary>
        /// Returns at once if nothing was ever added or the last helper was already removed. A
        /// handler that matches no helper is silently ignored, and each call removes at most one
        /// matching helper.
        /// </summary>
        public void remove_AccountListUpdated(Interop.DataEngine.IPxAccountServiceEvents_AccountListUpdatedEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                // Count is read before the loop. This is sound because every path breaks right
                // after RemoveAt, so the shrunken list is never indexed again.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Helpers created for the other events of this provider have null in this
                    // field, so they are skipped. Delegate equality means the same method and
                    // target, not the same delegate instance.
                    if (rEventSink.m_AccountListUpdatedDelegate != null && rEventSink.m_AccountListUpdatedDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        // A count of 1 means this helper was the only one in the list for any
                        // event. For example, with one NoAccounts helper and one
                        // AccountListUpdated helper, count is 2 and the connection point stays.
                        if (count == 1)
                        {
                            // Releases the runtime wrapper's reference to the connection point.
                            // Nulling both fields then makes the next add run Init again, looking
                            // the connection point up afresh through the weak container reference.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as the other add methods. The helper goes into the list shared with the
        /// other events, so it also counts toward the last-helper check in every remove method.
        /// </summary>
        public void add_NewAccountReceived(Interop.DataEngine.IPxAccountServiceEvents_NewAccountReceivedEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxAccountServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_NewAccountReceivedDelegate = (Interop.DataEngine.IPxAccountServiceEvents_NewAccountReceivedEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_NewAccountReceivedDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        public void remove_NewAccountReceived(Interop.DataEngine.IPxAccountServiceEvents_NewAccountReceivedEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Only helpers created by add_NewAccountReceived have this field set, so
                    // helpers for other events never match here.
                    if (rEventSink.m_NewAccountReceivedDelegate != null && rEventSink.m_NewAccountReceivedDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        // Teardown happens only when this was the sole helper left across all
                        // event kinds, not just the last NewAccountReceived one.
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The first add of any event triggers Init, so the order in which different events are
        /// subscribed does not matter.
        /// </summary>
        public void add_NoAccounts(Interop.DataEngine.IPxAccountServiceEvents_NoAccountsEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxAccountServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_NoAccountsDelegate = (Interop.DataEngine.IPxAccountServiceEvents_NoAccountsEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_NoAccountsDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        public void remove_NoAccounts(Interop.DataEngine.IPxAccountServiceEvents_NoAccountsEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // The first helper holding an equal NoAccounts delegate is removed. If one
                    // handler was added twice, two removes are needed to stop it.
                    if (rEventSink.m_NoAccountsDelegate != null && rEventSink.m_NoAccountsDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each RequestFailed handler gets its own advised sink, so the source calls each sink
        /// separately.
        /// </summary>
        public void add_RequestFailed(Interop.DataEngine.IPxAccountServiceEvents_RequestFailedEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxAccountServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_RequestFailedDelegate = (Interop.DataEngine.IPxAccountServiceEvents_RequestFailedEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_RequestFailedDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        public void remove_RequestFailed(Interop.DataEngine.IPxAccountServiceEvents_RequestFailedEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_RequestFailedDelegate != null && rEventSink.m_RequestFailedDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        // When other helpers remain, only this cookie is unadvised and the
                        // connection point stays held.
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same add pattern as the other add methods; the created helper has only its
        /// AccountDisplayColumnNameChanged field set.
        /// </summary>
        public void add_AccountDisplayColumnNameChanged(Interop.DataEngine.IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxAccountServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_AccountDisplayColumnNameChangedDelegate = (Interop.DataEngine.IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_AccountDisplayColumnNameChangedDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        public void remove_AccountDisplayColumnNameChanged(Interop.DataEngine.IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxAccountServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_AccountDisplayColumnNameChangedDelegate != null && rEventSink.m_AccountDisplayColumnNameChangedDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        // Clearing m_aEventSinkHelpers here makes a later remove return at its
                        // null check instead of scanning.
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not expose
        /// IConnectionPointContainer, so misuse fails at construction rather than at the first add.
        /// Passing false makes this a short weak reference that does not track resurrection.
        /// </summary>
        public IPxAccountServiceEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        public void Dispose()
        {
            // Cleanup is called directly here, then finalization is suppressed so that the same
            // cleanup does not run a second time from the finalizer thread.
            this.Cleanup();
            System.GC.SuppressFinalize((object)this);
        }
    }

    /// <summary>
    /// FHidden keeps the class out of type-library browsing. ClassInterfaceType.None means COM
    /// callers see only the implemented event interface, which is what the connection point
    /// invokes.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPxPreferenceServiceEvents_SinkHelper : Interop.DataEngine.IPxPreferenceServiceEvents
    {
        /// <summary>
        /// Public so the provider can assign it directly. The provider sets only one delegate field
        /// per helper, so one of these two stays null.
        /// </summary>
        public Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceTableSetEventHandler m_PreferenceTableSetDelegate = (Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceTableSetEventHandler)null;
        public Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler m_PreferenceSetExceptionDelegate = (Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler)null;
        /// <summary>
        /// Holds the cookie Advise returned for this helper; remove passes it to Unadvise.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly can create sinks and advise them.
        /// </summary>
        internal IPxPreferenceServiceEvents_SinkHelper()
        {
        }

        /// <summary>
        /// Forwards the table argument unchanged. With no delegate set, the call from the source is
        /// a no-op.
        /// </summary>
        public void PreferenceTableSet(string table)
        {
            if (m_PreferenceTableSetDelegate == null)
                return;
            m_PreferenceTableSetDelegate(table);
        }

        /// <summary>
        /// Same forwarding as PreferenceTableSet, for the message argument.
        /// </summary>
        public void PreferenceSetException(string message)
        {
            if (m_PreferenceSetExceptionDelegate == null)
                return;
            m_PreferenceSetExceptionDelegate(message);
        }
    }

    internal sealed partial class IPxPreferenceServiceEvents_EventProvider : Interop.DataEngine.IPxPreferenceServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak reference to the container, as in the account provider; Init reads its Target.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One helper per added handler for either of the two preference events.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs and again after the last handler is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same lookup as the account provider's Init, but for a different interface IID.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // A different 16-byte IID, selecting the preference events connection point on the
            // same kind of container.
            System.Guid guid = new System.Guid(new byte[] { 189, 81, 179, 120, 204, 228, 63, 79, 158, 132, 196, 73, 104, 4, 246, 13 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            // The list is created only once the connection point lookup has succeeded.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates and advises a new sink per handler; the sink's PreferenceTableSet field receives
        /// the handler.
        /// </summary>
        public void add_PreferenceTableSet(Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceTableSetEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_PreferenceTableSetDelegate = (Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceTableSetEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_PreferenceTableSetDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        /// <summary>
        /// Scans for the first helper whose PreferenceTableSet delegate equals value, unadvises it,
        /// and tears down when it was the only helper left.
        /// </summary>
        public void remove_PreferenceTableSet(Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceTableSetEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_PreferenceTableSetDelegate != null && rEventSink.m_PreferenceTableSetDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        // With one PreferenceTableSet helper and one PreferenceSetException
                        // helper, count is 2 here, so removing either leaves the connection point
                        // in place.
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same add pattern as the other add methods; the created helper has only its
        /// PreferenceSetException field set.
        /// </summary>
        public void add_PreferenceSetException(Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_PreferenceSetExceptionDelegate = (Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_PreferenceSetExceptionDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        /// <summary>
        /// Matching and teardown follow the same pattern as remove_PreferenceTableSet, checked
        /// against the PreferenceSetException field.
        /// </summary>
        public void remove_PreferenceSetException(Interop.DataEngine.IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxPreferenceServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_PreferenceSetExceptionDelegate != null && rEventSink.m_PreferenceSetExceptionDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Casting here validates the container up front; no COM connection is made until the first
        /// add.
        /// </summary>
        public IPxPreferenceServiceEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Cleanup runs before finalization is suppressed, mirroring the account provider's
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize((object)this);
        }
    }

    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPxNasdaqL2ServiceEvents_SinkHelper : Interop.DataEngine.IPxNasdaqL2ServiceEvents
    {
        /// <summary>
        /// One field per event of this interface. The provider fills exactly one of them in each
        /// helper it creates.
        /// </summary>
        public Interop.DataEngine.IPxNasdaqL2ServiceEvents_DataReceivedEventHandler m_DataReceivedDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_DataReceivedEventHandler)null;
        public Interop.DataEngine.IPxNasdaqL2ServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_RequestFailedEventHandler)null;
        public Interop.DataEngine.IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler m_ReadyToStreamDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler)null;
        public Interop.DataEngine.IPxNasdaqL2ServiceEvents_GetHwndEventHandler m_GetHwndDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_GetHwndEventHandler)null;
        /// <summary>
        /// Cookie from Advise, used by remove to Unadvise this helper.
        /// </summary>
        public int m_dwCookie = 0;

        internal IPxNasdaqL2ServiceEvents_SinkHelper()
        {
        }

        /// <summary>
        /// Passes both strings straight through; nothing is parsed here.
        /// </summary>
        public void DataReceived(string symbol, string data)
        {
            if (m_DataReceivedDelegate == null)
                return;
            m_DataReceivedDelegate(symbol, data);
        }

        /// <summary>
        /// Forwards the failure code and both strings unchanged to the handler.
        /// </summary>
        public void RequestFailed(int code, string message, string detail)
        {
            if (m_RequestFailedDelegate == null)
                return;
            m_RequestFailedDelegate(code, message, detail);
        }

        /// <summary>
        /// Forwards a notification with no arguments.
        /// </summary>
        public void ReadyToStream()
        {
            if (m_ReadyToStreamDelegate == null)
                return;
            m_ReadyToStreamDelegate();
        }

        /// <summary>
        /// The COM caller passes hwnd by reference but the delegate takes it as out, so the handler
        /// never sees the incoming value and must assign one. That value is written back to the
        /// caller. With no delegate set, hwnd keeps whatever the caller passed in.
        /// </summary>
        public void GetHwnd(ref int hwnd)
        {
            if (m_GetHwndDelegate == null)
                return;
            m_GetHwndDelegate(out hwnd);
        }
    }

    internal sealed partial class IPxNasdaqL2ServiceEvents_EventProvider : Interop.DataEngine.IPxNasdaqL2ServiceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Same three-field state as the other providers: weak container, helper list, and lazily
        /// found connection point.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same lazy lookup as the other providers, keyed by this interface's own IID.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // A further distinct 16-byte IID, selecting this provider's connection point.
            System.Guid guid = new System.Guid(new byte[] { 144, 53, 96, 173, 201, 163, 213, 17, 129, 77, 0, 176, 208, 59, 31, 100 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Same add pattern as the other providers; the created helper has only its DataReceived
        /// field set.
        /// </summary>
        public void add_DataReceived(Interop.DataEngine.IPxNasdaqL2ServiceEvents_DataReceivedEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_DataReceivedDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_DataReceivedEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_DataReceivedDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        /// <summary>
        /// Removes the first helper whose DataReceived delegate equals value; teardown happens only
        /// if it was the last helper of any kind.
        /// </summary>
        public void remove_DataReceived(Interop.DataEngine.IPxNasdaqL2ServiceEvents_DataReceivedEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_DataReceivedDelegate != null && rEventSink.m_DataReceivedDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// RequestFailed here is this interface's own event and delegate type, separate from the
        /// account provider's event of the same name.
        /// </summary>
        public void add_RequestFailed(Interop.DataEngine.IPxNasdaqL2ServiceEvents_RequestFailedEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_RequestFailedDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_RequestFailedEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_RequestFailedDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        /// <summary>
        /// Matches only on the RequestFailed field of this provider's helpers.
        /// </summary>
        public void remove_RequestFailed(Interop.DataEngine.IPxNasdaqL2ServiceEvents_RequestFailedEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_RequestFailedDelegate != null && rEventSink.m_RequestFailedDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a separately advised sink for ReadyToStream, so the source notifies each such
        /// handler independently.
        /// </summary>
        public void add_ReadyToStream(Interop.DataEngine.IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_ReadyToStreamDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_ReadyToStreamDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        /// <summary>
        /// Same matching and teardown as the other remove methods, keyed on the ReadyToStream
        /// field.
        /// </summary>
        public void remove_ReadyToStream(Interop.DataEngine.IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_ReadyToStreamDelegate != null && rEventSink.m_ReadyToStreamDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each GetHwnd handler gets its own sink. With two handlers the source calls two sinks,
        /// and each writes its own hwnd back through its own call.
        /// </summary>
        public void add_GetHwnd(Interop.DataEngine.IPxNasdaqL2ServiceEvents_GetHwndEventHandler value)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = new Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(rEventSink, out dwCookie);
                rEventSink.m_dwCookie = dwCookie;
                rEventSink.m_GetHwndDelegate = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_GetHwndEventHandler)(System.Delegate)System.Delegate.Combine((System.Delegate)rEventSink.m_GetHwndDelegate, (System.Delegate)value);
                m_aEventSinkHelpers.Add(rEventSink);
            }
        }

        /// <summary>
        /// Removing a GetHwnd handler unadvises only its sink; other handlers keep answering.
        /// </summary>
        public void remove_GetHwnd(Interop.DataEngine.IPxNasdaqL2ServiceEvents_GetHwndEventHandler value)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper rEventSink = (Interop.DataEngine.IPxNasdaqL2ServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (rEventSink.m_GetHwndDelegate != null && rEventSink.m_GetHwndDelegate.Equals((object)value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(rEventSink.m_dwCookie);
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                            m_aEventSinkHelpers = (System.Collections.ArrayList)null;
                            break;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores only a weak reference; the connection point is fetched on the first add.
        /// </summary>
        public IPxNasdaqL2ServiceEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Same disposal order as the other providers: Cleanup first, then finalization is
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize((object)this);
        }
    }

    /// <summary>
    /// Sink for the direct-trade event interface, with the same attributes and forwarding scheme as
    /// the other sink helpers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IPxDirectTradeServiceEvents_SinkHelper : Interop.DataEngine.IPxDirectTradeServiceEvents
    {
        /// <summary>
        /// Each of these four fields is null until an event provider assigns one.
        /// </summary>
        public Interop.DataEngine.IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler m_AvailableMarketsDataDelegate = (Interop.DataEngine.IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler)null;
        public Interop.DataEngine.IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler m_ECNAvailableDataDelegate = (Interop.DataEngine.IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler)null;
        public Interop.DataEngine.IPxDirectTradeServiceEvents_RequestFailedEventHandler m_RequestFailedDelegate = (Interop.DataEngine.IPxDirectTradeServiceEvents_RequestFailedEventHandler)null;
        public Interop.DataEngine.IPxDirectTradeServiceEvents_SaveOptInEventHandler m_SaveOptInDelegate = (Interop.DataEngine.IPxDirectTradeServiceEvents_SaveOptInEventHandler)null;
        /// <summary>
        /// Cookie that a provider passes to Unadvise for this helper.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly can create it.
        /// </summary>
        internal IPxDirectTradeServiceEvents_SinkHelper()
        {
        }

        /// <summary>
        /// Forwards the data string unchanged; it is a no-op when no handler is attached.
        /// </summary>
        public void AvailableMarketsData(string data)
        {
            if (m_AvailableMarketsDataDelegate == null)
                return;
            m_AvailableMarketsDataDelegate(data);
        }

        /// <summary>
        /// Argument-free notification forwarded only if a delegate is set.
        /// </summary>
        public void ECNAvailableData()
        {
            if (m_ECNAvailableDataDelegate == null)
                return;
            m_ECNAvailableDataDelegate();
        }

        /// <summary>
        /// Same forwarding as the other RequestFailed sinks: code, message and detail are passed
        /// through unchanged.
        /// </summary>
        public void RequestFailed(int code, string message, string detail)
        {
            if (m_RequestFailedDelegate == null)
                return;
            m_RequestFailedDelegate(code, message, detail);
        }

        /// <summary>
        /// Argument-free notification; returns quietly when no delegate is set.
        /// </summary>
        public void SaveOptIn()
        {
            if (m_SaveOptInDelegate == null)
                return;
            m_SaveOptInDelegate();
        }
    }
}
