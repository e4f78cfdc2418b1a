/*
 * Connects .NET event handlers to the outgoing event interface of a COM object using the standard
 * connection-point protocol. The event provider wraps an object that must implement
 * IConnectionPointContainer and looks up the connection point only when the first handler is
 * added. For each handler it then creates a new sink helper, advises that helper on the connection
 * point, and keeps it in a list along with its cookie. The COM source calls the sink helper's
 * methods, and each helper forwards only events whose delegate field is set. Removing the last
 * handler unadvises, releases the connection point and drops the list, so a later add starts again
 * from the beginning.
 */
#pragma warning disable 1591

namespace Interop.SelbeVex
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Sink object handed to IConnectionPoint.Advise. The provider creates one instance per added
    /// handler and sets only one delegate field on it. The source calls every advised sink for
    /// every event. For example, with two WindowLinkChanged handlers and one ClosePortfolioView
    /// handler there are three sinks, and a WindowLinkChanged call reaches all three but is
    /// forwarded by only two.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class ISelbeVexEvents_SinkHelper : ISelbeVexEvents
    {
        
        /// <summary>
        /// Each delegate field stays null except the one the provider's matching add method
        /// assigns. The remove methods compare against that same field to find which sink belongs
        /// to a handler.
        /// </summary>
        public ISelbeVexEvents_ActivateToolEventHandler m_ActivateToolDelegate;
        
        public ISelbeVexEvents_WindowSeedChangedEventHandler m_WindowSeedChangedDelegate;
        
        public ISelbeVexEvents_WindowLinkChangedEventHandler m_WindowLinkChangedDelegate;
        
        public ISelbeVexEvents_WindowDataChangedEventHandler m_WindowDataChangedDelegate;
        
        public ISelbeVexEvents_DisplayTradingRisksEventHandler m_DisplayTradingRisksDelegate;
        
        public ISelbeVexEvents_ClosePortfolioViewEventHandler m_ClosePortfolioViewDelegate;
        
        public ISelbeVexEvents_RbSpecialEventEventHandler m_RbSpecialEventDelegate;
        
        /// <summary>
        /// Cookie returned by Advise for this sink. The provider passes it back to Unadvise when
        /// the handler is removed, so it must not be changed after subscription.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards all five arguments unchanged. When this sink was created for a different event,
        /// the null check makes the call a silent no-op.
        /// </summary>
        public void ActivateTool(string a, short b, IPxComDictionary c, bool d, int e)
        {
            if ((this.m_ActivateToolDelegate != null))
            {
                this.m_ActivateToolDelegate(a, b, c, d, e);
            }
        }
        
        /// <summary>
        /// Same null-guarded forwarding as ActivateTool, with three arguments.
        /// </summary>
        public void WindowSeedChanged(int a, string b, string c)
        {
            if ((this.m_WindowSeedChangedDelegate != null))
            {
                this.m_WindowSeedChangedDelegate(a, b, c);
            }
        }
        
        /// <summary>
        /// Forwards the integer and flag only when this sink was subscribed for WindowLinkChanged.
        /// </summary>
        public void WindowLinkChanged(int a, bool b)
        {
            if ((this.m_WindowLinkChangedDelegate != null))
            {
                this.m_WindowLinkChangedDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Forwards the integer and string only when this sink holds a WindowDataChanged handler.
        /// </summary>
        public void WindowDataChanged(int a, string b)
        {
            if ((this.m_WindowDataChangedDelegate != null))
            {
                this.m_WindowDataChangedDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Parameterless event. It is still null-checked, because most sinks hold a delegate for
        /// some other event.
        /// </summary>
        public void DisplayTradingRisks()
        {
            if ((this.m_DisplayTradingRisksDelegate != null))
            {
                this.m_DisplayTradingRisksDelegate();
            }
        }
        
        /// <summary>
        /// Parameterless event. Forwarded only by sinks created through add_ClosePortfolioView.
        /// </summary>
        public void ClosePortfolioView()
        {
            if ((this.m_ClosePortfolioViewDelegate != null))
            {
                this.m_ClosePortfolioViewDelegate();
            }
        }
        
        /// <summary>
        /// Forwards two integers and a string when a RbSpecialEvent handler is set on this sink.
        /// </summary>
        public void RbSpecialEvent(int a, int b, string c)
        {
            if ((this.m_RbSpecialEventDelegate != null))
            {
                this.m_RbSpecialEventDelegate(a, b, c);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates sinks. Starts
        /// with cookie 0 and every delegate null until the provider assigns one.
        /// </summary>
        internal ISelbeVexEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ActivateToolDelegate = null;
            this.m_WindowSeedChangedDelegate = null;
            this.m_WindowLinkChangedDelegate = null;
            this.m_WindowDataChangedDelegate = null;
            this.m_DisplayTradingRisksDelegate = null;
            this.m_ClosePortfolioViewDelegate = null;
            this.m_RbSpecialEventDelegate = null;
        }
    }
    
    internal sealed partial class ISelbeVexEvents_EventProvider : ISelbeVexEvents_Event, IDisposable
    {
        
        /// <summary>
        /// Weak, so the provider does not keep the COM container alive. Init reads Target, so the
        /// container must still be reachable whenever a first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// One entry per added handler, in order of addition. It is null before the first add and
        /// again after the last handler is removed, which the remove methods use as the "nothing
        /// subscribed" signal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not yet initialized or fully torn down. Every add method tests it to decide
        /// whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the event interface's connection point on the container and creates an empty
        /// sink list. Callers run it under the lock and only while m_ConnectionPoint is null, so
        /// the list and connection point are created together.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = default(IConnectionPoint);
            // These 16 bytes form the interface ID that FindConnectionPoint looks up on the
            // container.
            System.Guid tempGUID = new System.Guid(new byte[] {
                        186,
                        212,
                        227,
                        242,
                        220,
                        243,
                        175,
                        72,
                        154,
                        147,
                        197,
                        114,
                        3,
                        40,
                        114,
                        98});
            ((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tempGUID, out tempConnectionPoint);
            // The list is created only after FindConnectionPoint returns, so a failed lookup
            // leaves the provider uninitialized and the next add retries.
            this.m_ConnectionPoint = ((IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Locks the provider so adds and removes do not interleave. It initializes on demand and
        /// subscribes a new sink holding this handler. Adding the same delegate twice creates two
        /// sinks, and the handler then runs twice per event.
        /// </summary>
        public void add_ActivateTool(ISelbeVexEvents_ActivateToolEventHandler value)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ISelbeVexEvents_SinkHelper tempSinkHelper = new ISelbeVexEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the sink is listed, so if it throws, nothing is recorded and
                // the lists stay consistent.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_ActivateToolDelegate = value;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first sink whose ActivateTool delegate equals the value, comparing target
        /// and method. Only one subscription is removed per call, and an unknown handler leaves
        /// everything unchanged.
        /// </summary>
        public void remove_ActivateTool(ISelbeVexEvents_ActivateToolEventHandler value)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Count is taken before removal. This is safe because the loop breaks right
                    // after the single RemoveAt, so it never indexes past the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index = (index + 1))
                    {
                        ISelbeVexEvents_SinkHelper tempSinkHelper = ((ISelbeVexEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_ActivateToolDelegate != null) 
                                    && tempSinkHelper.m_ActivateToolDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // With other sinks still listed, the connection point stays in use.
                            // Only when this was the sole sink (count 1) does the code release the
                            // connection point and null both fields, so the next add re-runs Init.
                            if ((count > 1))
                            {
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
        }
        
        /// <summary>
        /// Same lazy-init and subscribe sequence as add_ActivateTool, storing the handler in the
        /// WindowSeedChanged field.
        /// </summary>
        public void add_WindowSeedChanged(ISelbeVexEvents_WindowSeedChangedEventHandler value)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ISelbeVexEvents_SinkHelper tempSinkHelper = new ISelbeVexEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_WindowSeedChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Finds the first sink holding an equal WindowSeedChanged delegate, unadvises it, and
        /// tears down the connection once no sinks remain.
        /// </summary>
        public void remove_WindowSeedChanged(ISelbeVexEvents_WindowSeedChangedEventHandler value)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index = (index + 1))
                    {
                        ISelbeVexEvents_SinkHelper tempSinkHelper = ((ISelbeVexEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_WindowSeedChangedDelegate != null) 
                                    && tempSinkHelper.m_WindowSeedChangedDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // For example, with three sinks listed, count is 3, so removal keeps
                            // the connection. With one sink, the connection point is released.
                            if ((count > 1))
                            {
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
        }
        
        /// <summary>
        /// Subscribes a new sink for WindowLinkChanged. It shares the one connection point and list
        /// with every other event on this provider.
        /// </summary>
        public void add_WindowLinkChanged(ISelbeVexEvents_WindowLinkChangedEventHandler value)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ISelbeVexEvents_SinkHelper tempSinkHelper = new ISelbeVexEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_WindowLinkChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Matches only the WindowLinkChanged field, so a handler subscribed to another event is
        /// never removed here, even if it is the same delegate.
        /// </summary>
        public void remove_WindowLinkChanged(ISelbeVexEvents_WindowLinkChangedEventHandler value)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index = (index + 1))
                    {
                        ISelbeVexEvents_SinkHelper tempSinkHelper = ((ISelbeVexEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_WindowLinkChangedDelegate != null) 
                                    && tempSinkHelper.m_WindowLinkChangedDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // The count includes sinks for every event, not just this one. The
                            // connection point survives while any event still has a handler.
                            if ((count > 1))
                            {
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
        }
        
        /// <summary>
        /// Same lazy-init and subscribe sequence, storing the handler in the WindowDataChanged
        /// field.
        /// </summary>
        public void add_WindowDataChanged(ISelbeVexEvents_WindowDataChangedEventHandler value)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ISelbeVexEvents_SinkHelper tempSinkHelper = new ISelbeVexEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_WindowDataChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes one WindowDataChanged subscription. Removing the last sink of any kind releases
        /// the connection point.
        /// </summary>
        public void remove_WindowDataChanged(ISelbeVexEvents_WindowDataChangedEventHandler value)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index = (index + 1))
                    {
                        ISelbeVexEvents_SinkHelper tempSinkHelper = ((ISelbeVexEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_WindowDataChangedDelegate != null) 
                                    && tempSinkHelper.m_WindowDataChangedDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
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
        }
        
        /// <summary>
        /// Subscribes a parameterless DisplayTradingRisks handler through its own new sink.
        /// </summary>
        public void add_DisplayTradingRisks(ISelbeVexEvents_DisplayTradingRisksEventHandler value)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ISelbeVexEvents_SinkHelper tempSinkHelper = new ISelbeVexEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_DisplayTradingRisksDelegate = value;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first matching DisplayTradingRisks sink and unadvises it by its stored
        /// cookie.
        /// </summary>
        public void remove_DisplayTradingRisks(ISelbeVexEvents_DisplayTradingRisksEventHandler value)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index = (index + 1))
                    {
                        ISelbeVexEvents_SinkHelper tempSinkHelper = ((ISelbeVexEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_DisplayTradingRisksDelegate != null) 
                                    && tempSinkHelper.m_DisplayTradingRisksDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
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
        }
        
        /// <summary>
        /// Subscribes a ClosePortfolioView handler through a new sink under the provider lock.
        /// </summary>
        public void add_ClosePortfolioView(ISelbeVexEvents_ClosePortfolioViewEventHandler value)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ISelbeVexEvents_SinkHelper tempSinkHelper = new ISelbeVexEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_ClosePortfolioViewDelegate = value;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes one ClosePortfolioView subscription, with the same last-sink teardown as the
        /// other remove methods.
        /// </summary>
        public void remove_ClosePortfolioView(ISelbeVexEvents_ClosePortfolioViewEventHandler value)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index = (index + 1))
                    {
                        ISelbeVexEvents_SinkHelper tempSinkHelper = ((ISelbeVexEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_ClosePortfolioViewDelegate != null) 
                                    && tempSinkHelper.m_ClosePortfolioViewDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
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
        }
        
        /// <summary>
        /// Subscribes a RbSpecialEvent handler. The cookie is kept on the sink so the later remove
        /// can unadvise exactly that sink.
        /// </summary>
        public void add_RbSpecialEvent(ISelbeVexEvents_RbSpecialEventEventHandler value)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ISelbeVexEvents_SinkHelper tempSinkHelper = new ISelbeVexEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_RbSpecialEventDelegate = value;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first sink with an equal RbSpecialEvent delegate. It does nothing when the
        /// list is null or no sink matches.
        /// </summary>
        public void remove_RbSpecialEvent(ISelbeVexEvents_RbSpecialEventEventHandler value)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index = (index + 1))
                    {
                        ISelbeVexEvents_SinkHelper tempSinkHelper = ((ISelbeVexEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_RbSpecialEventDelegate != null) 
                                    && tempSinkHelper.m_RbSpecialEventDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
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
        }
        
        /// <summary>
        /// Only stores a weak reference. The cast throws InvalidCastException here if the object
        /// does not implement IConnectionPointContainer, and no connection point is looked up until
        /// a handler is added.
        /// </summary>
        public ISelbeVexEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        /// <summary>
        /// Runs Cleanup and then suppresses finalization, so the finalizer does not run for an
        /// already disposed provider.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Values 0 and 1 in declaration order.
    /// </summary>
    public enum CallerContext
    {
        
        CONTEXT_DEFAULT,
        
        CONTEXT_MENU,
    }
    
    /// <summary>
    /// Implicit values 0 through 3 in declaration order.
    /// </summary>
    public enum ExportCSV
    {
        
        ENABLE_NONE,
        
        ENABLE_BOTH,
        
        ENABLE_COMMA_DELIM,
        
        ENABLE_TAB_DELIM,
    }
    
    public enum ExportMenus
    {
        
        FILE_EXPORT_EXCEL,
        
        FILE_EXPORT_MSWORD,
        
        FILE_EXPORT_COMMA_DELIM,
        
        /// <summary>
        /// The explicit 4 leaves value 3 unused. The three members above take 0, 1 and 2.
        /// </summary>
        FILE_EXPORT_TAB_DELIM = 4,
    }
}

#pragma warning restore 1591
