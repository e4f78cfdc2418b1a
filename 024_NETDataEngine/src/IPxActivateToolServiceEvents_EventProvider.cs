/*
 * Connects managed handlers to a COM object's InvokeHelper event through its connection point. The
 * constructor keeps the source object as an IConnectionPointContainer. The first add_InvokeHelper
 * looks up the connection point through Init. Each handler is then wrapped in its own sink helper
 * and advised under a separate cookie. remove_InvokeHelper unadvises the matching sink, and once
 * the last one is gone it releases the connection point so that a later add looks it up again.
 */
namespace NETDataEngine
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IPxActivateToolServiceEvents_EventProvider : IPxActivateToolServiceEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add. It is null before the first add and again
        /// after the last remove, and remove_InvokeHelper checks for that null before searching.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid iID = new Guid(new byte[] { 
                0x45, 60, 0x93, 0xad, 0x2d, 0xe4, 0x1c, 0x49, 0xba, 4, 0x72, 0x23, 0x65, 0xeb, 40, 0x3e
             });
            // Asks the container for the connection point of the interface ID built above. Init
            // then starts a fresh, empty helper list beside it.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_InvokeHelper(IPxActivateToolServiceEvents_InvokeHelperEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPxActivateToolServiceEvents_SinkHelper element = new IPxActivateToolServiceEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the helper is stored, so if it throws, the list is left
                // unchanged. The cookie it returns is what Unadvise needs later.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_InvokeHelperDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
        }

        public void remove_InvokeHelper(IPxActivateToolServiceEvents_InvokeHelperEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPxActivateToolServiceEvents_SinkHelper helper = (IPxActivateToolServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Matches by delegate equality and stops at the first hit. A handler added
                        // twice therefore needs two removes, and an unknown handler changes
                        // nothing.
                        if ((helper.m_InvokeHelperDelegate != null) && helper.m_InvokeHelperDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before RemoveAt. With one handler, count is 1, so
                            // the connection point is released and both fields are nulled.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public IPxActivateToolServiceEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs Cleanup first and then suppresses finalization so the finalizer is not run later.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
