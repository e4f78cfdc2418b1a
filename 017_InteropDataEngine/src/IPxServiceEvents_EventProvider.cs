using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Interop.DataEngine
{

    /// <summary>
    /// A single-event sink; the engine calls onNewData through the event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IPxServiceEvents_SinkHelper : IPxServiceEvents
    {
        public IPxServiceEvents_onNewDataEventHandler m_onNewDataDelegate;
        public Int32 m_dwCookie;

        public void onNewData(String str)
        {
            if (m_onNewDataDelegate != null)
                m_onNewDataDelegate(str);
        }

        //=======================================================================
        // Constructor
        // Initializes the default state
        //=======================================================================
        internal IPxServiceEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_onNewDataDelegate = null;
        }
    }


    sealed internal partial class IPxServiceEvents_EventProvider : IPxServiceEvents_Event, IDisposable
    {
        //=======================================================================
        // Looks up the connection point and prepares the sink list.
        //=======================================================================
        private void Init()
        {
            IConnectionPoint tmp_ConnectionPoint = null;

            // Connection point id for the generic new-data event interface, in the Guid byte-array
            // constructor's order.
            Guid tmp_guid = new Guid(new Byte[] { 66, 139, 76, 196, 73, 128, 213, 17, 149, 251, 0, 80, 218, 183, 107, 197 });

            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmp_guid, out tmp_ConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)tmp_ConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }


        //=======================================================================
        // Adds an event handler 
        //=======================================================================
        public void add_onNewData(IPxServiceEvents_onNewDataEventHandler handler)
        {
            lock (this)
            {
                // If this is the first time somebody has subscribed, initialize the Connection Point.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink
                IPxServiceEvents_SinkHelper sinkHelper = new IPxServiceEvents_SinkHelper();
                Int32 dwCookie;
                // Advise runs before the delegate is stored, so data arriving in between is
                // dropped by the sink.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;

                // Save away the delegate for future use.
                sinkHelper.m_onNewDataDelegate =
                    (IPxServiceEvents_onNewDataEventHandler)handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        //=======================================================================
        // Removes an event handler
        //=======================================================================
        public void remove_onNewData(IPxServiceEvents_onNewDataEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {

                    // Count from before removal; 1 means this removal releases the connection
                    // point.
                    Int32 cEventSinks = m_aEventSinkHelpers.Count;
                    for (Int32 loop = 0; loop < cEventSinks; loop++)
                    {
                        IPxServiceEvents_SinkHelper sinkHelper = (IPxServiceEvents_SinkHelper)m_aEventSinkHelpers[loop];
                        if (sinkHelper.m_onNewDataDelegate != null &&
                            sinkHelper.m_onNewDataDelegate.Equals(handler) == true)
                        {
                            // remove this sink from our ArrayList
                            m_aEventSinkHelpers.RemoveAt(loop);

                            // Unadvise the corresponding sink
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // If we're down to 0 sinks, release the connection point
                            if (cEventSinks <= 1)
                            {
                                // After release, both fields are null so that the next add calls
                                // Init again.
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

        //=======================================================================
        // Initializes a new instance of the event provider.
        //=======================================================================
        public IPxServiceEvents_EventProvider(Object source)
        {
            // Create a weak reference to avoid a memory leak in the event
            // that the client does not release us properly.
            m_wkConnectionPointContainer = new WeakReference(
                (IConnectionPointContainer)source, false);
        }

        private WeakReference m_wkConnectionPointContainer;
        //=======================================================================
        // Used to store the list of IPxServiceEvents_SinkHelper.
        private ArrayList m_aEventSinkHelpers;

        //=======================================================================
        // Used to store the connection point.
        private IConnectionPoint m_ConnectionPoint;


        /// <summary>
        /// Invokes a non-public Finalize found by reflection; GetMethod returning null makes Invoke
        /// throw.
        /// </summary>
        public void Dispose()
        {
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

}
