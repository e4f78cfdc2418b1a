/*
 * Connects .NET event handlers to a COM object's connection point. Each add_ method wraps one
 * delegate in a new sink helper, passes it to Advise and keeps it with the returned cookie; each
 * remove_ method finds that helper and calls Unadvise. The constructor only stores the COM object
 * as a connection point container. Init looks up the connection point on the first add, and the
 * last successful remove releases it, so m_ConnectionPoint and m_aEventSinkHelpers are set
 * together and cleared together. All add and remove methods lock this instance, so subscriptions
 * to any of the seven events run one at a time.
 */
namespace NETDataEngine
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IPxDataEngineEvents_EventProvider : IPxDataEngineEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared, so Init can look up the connection point
        /// again after the last handler has been removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per add call, in subscription order; null until the first add and again
        /// after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add and after the last remove; add methods test this field to
        /// decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs lazily from the add methods while the lock is held, never from the constructor, so
        /// no connection point is requested until a handler exists.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pConnPoint = null;
            // A fixed interface identifier passed to FindConnectionPoint, which picks the
            // connection point that the container returns.
            Guid tmp = new Guid(new byte[] { 
                 0x60, 0x2e, 0x37, 0xf3, 0x7a, 0x92, 0xd5, 0x11, 0x8b, 0x5c, 0, 80,
                 0xda, 11, 0xf2, 0xae });
            // FindConnectionPoint takes the identifier by reference because the COM signature
            // passes a pointer to it; if the container has no such connection point, the COM call
            // fails and throws here.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out  pConnPoint);
            m_ConnectionPoint = pConnPoint;
            // A fresh list is created on each Init; the remove path nulls the old list together
            // with the connection point, so no sink helpers survive into the new list.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Only casts and stores the object; an object without IConnectionPointContainer fails the
        /// cast with InvalidCastException at construction rather than at the first subscription.
        /// </summary>
        public IPxDataEngineEvents_EventProvider(object obj)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)obj;
        }

        /// <summary>
        /// Each call advises a separate sink, so adding the same handler twice gives two cookies
        /// and two callbacks per event.
        /// </summary>
        public void add_LoginComplete(IPxDataEngineEvents_LoginCompleteEventHandler handler)
        {
            // Locking this instance makes the null check, Init and list update atomic against
            // every other add and remove on this provider.
            lock (this)
            {
                // Only the first subscription, or the first after all handlers were removed, pays
                // for the connection point lookup.
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                // The cookie returned by Advise is the only key Unadvise accepts later, so it is
                // stored on the helper that it belongs to.
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                helper.m_LoginCompleteDelegate = handler;
                // The helper is added to the list only after Advise has returned, so a failed
                // Advise leaves no list entry without a cookie.
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes at most one subscription: the first helper whose LoginComplete delegate equals
        /// the handler. An unknown handler, or a call made before any add, changes nothing.
        /// </summary>
        public void remove_LoginComplete(IPxDataEngineEvents_LoginCompleteEventHandler handler)
        {
            lock (this)
            {
                // Null here means there are no subscriptions at all, because the list is created
                // by Init and nulled after the last removal.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is taken before any removal, so cnt == 1 below means this helper
                    // was the only one left across all event kinds.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate.Equals compares target and method, so a new delegate built from
                        // the same method and object still matches the stored one.
                        if ((helper.m_LoginCompleteDelegate != null) && (helper.m_LoginCompleteDelegate.Equals(handler)))
                        {
                            // The list index is safe to remove because the loop breaks straight
                            // after; it never continues over the shifted list.
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Stops COM callbacks into this helper using the cookie that Advise
                            // returned for it.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with two helpers, the first removal sees cnt = 2 and keeps
                            // the connection point; the second sees cnt = 1 and releases it.
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match, so a handler added twice needs two
                            // remove calls.
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Same steps as add_LoginComplete; only the LineDropped delegate field of the new helper
        /// is set.
        /// </summary>
        public void add_LineDropped(IPxDataEngineEvents_LineDroppedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                // Each helper carries one event's delegate, which is why the remove methods test
                // only their own field.
                helper.m_LineDroppedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Searches every helper, including those created for other events; helpers whose
        /// LineDropped field is null are skipped.
        /// </summary>
        public void remove_LineDropped(IPxDataEngineEvents_LineDroppedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // The null check comes first because most helpers in the shared list
                        // belong to other events.
                        if ((helper.m_LineDroppedDelegate != null) && (helper.m_LineDroppedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing the connection point and nulling both fields makes the
                            // next add of any event run Init again.
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Advises a new helper holding only the CredentialsTimedout delegate; it uses the same
        /// connection point as the other events.
        /// </summary>
        public void add_CredentialsTimedout(IPxDataEngineEvents_CredentialsTimedoutEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                helper.m_CredentialsTimedoutDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same removal rules as remove_LoginComplete, matched on the CredentialsTimedout delegate
        /// field.
        /// </summary>
        public void remove_CredentialsTimedout(IPxDataEngineEvents_CredentialsTimedoutEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // An unmatched handler leaves the loop without calling Unadvise.
                        if ((helper.m_CredentialsTimedoutDelegate != null) && (helper.m_CredentialsTimedoutDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release happens only when the list held this one helper before
                            // removal, whichever events the earlier helpers served.
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Subscribes a RequestStarted handler by advising a new sink helper with its own cookie.
        /// </summary>
        public void add_RequestStarted(IPxDataEngineEvents_RequestStartedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                helper.m_RequestStartedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Finds and unadvises the first helper whose RequestStarted delegate equals the handler.
        /// </summary>
        public void remove_RequestStarted(IPxDataEngineEvents_RequestStartedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Only the RequestStarted field is compared, so a helper of another event
                        // that wraps the same method is not touched.
                        if ((helper.m_RequestStartedDelegate != null) && (helper.m_RequestStartedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Subscribes a RequestComplete handler, running Init first if no connection point is held.
        /// </summary>
        public void add_RequestComplete(IPxDataEngineEvents_RequestCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                helper.m_RequestCompleteDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first RequestComplete subscription equal to the handler and releases the
        /// connection point if it was the last helper.
        /// </summary>
        public void remove_RequestComplete(IPxDataEngineEvents_RequestCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_RequestCompleteDelegate != null) && (helper.m_RequestCompleteDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Subscribes a LogoutComplete handler through its own advised sink helper.
        /// </summary>
        public void add_LogoutComplete(IPxDataEngineEvents_LogoutCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                helper.m_LogoutCompleteDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first LogoutComplete subscription equal to the handler; does nothing when
        /// none matches.
        /// </summary>
        public void remove_LogoutComplete(IPxDataEngineEvents_LogoutCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_LogoutCompleteDelegate != null) && (helper.m_LogoutCompleteDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Subscribes a ConfigurationReceived handler through its own advised sink helper and
        /// cookie.
        /// </summary>
        public void add_ConfigurationReceived(IPxDataEngineEvents_ConfigurationReceivedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                helper.m_ConfigurationReceivedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first ConfigurationReceived subscription equal to the handler, following the
        /// same count rule for the release.
        /// </summary>
        public void remove_ConfigurationReceived(IPxDataEngineEvents_ConfigurationReceivedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_ConfigurationReceivedDelegate != null) && (helper.m_ConfigurationReceivedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Subscribes a LoginRequired handler through its own advised sink helper and cookie.
        /// </summary>
        public void add_LoginRequired(IPxDataEngineEvents_LoginRequiredEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
                IPxDataEngineEvents_SinkHelper helper = new IPxDataEngineEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out  cookie);
                helper.m_dwCookie = cookie;
                helper.m_LoginRequiredDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first LoginRequired subscription equal to the handler, unadvising its
        /// cookie.
        /// </summary>
        public void remove_LoginRequired(IPxDataEngineEvents_LoginRequiredEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        IPxDataEngineEvents_SinkHelper helper = (IPxDataEngineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_LoginRequiredDelegate != null) && (helper.m_LoginRequiredDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Runs the finalization logic at once instead of waiting for the garbage collector.
        /// </summary>
        public void Dispose()
        {
            // Reflection is used because Finalize cannot be called directly from C#; the lookup
            // asks for a non-public instance method with that name.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Called after Finalize has run, so the garbage collector does not run the same
            // cleanup a second time.
            GC.SuppressFinalize(this);
        }
    }
}
