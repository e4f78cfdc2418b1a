namespace NETDataEngine
{
	using System;
	using System.Runtime.InteropServices;

	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;


	internal sealed partial class IPxPortfolioServiceEvents_EventProvider : IPxPortfolioServiceEvents_Event, System.IDisposable
	{
		#region member variables
		// member variables
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Null until the first subscription and again after the last one is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;// cache the IConnectionPoint for this event

		#endregion

		#region constructor
		/// <summary>
		/// Throws if the object is not an IConnectionPointContainer. No lookup happens until a
		/// handler is added.
		/// </summary>
		public IPxPortfolioServiceEvents_EventProvider(Object RCWinterfaceOBJ)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWinterfaceOBJ;
		}
		// Call the Init function to initialize to the source
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			System.Guid SrcItrGuid = new System.Guid("d8d1c5d6-1fad-46da-b3d6-ba9ccf50b907");
			m_ConnectionPointContainer.FindConnectionPoint(ref SrcItrGuid, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;

			m_aEventSinkHelpers = new ArrayList();
		}

		#endregion

		#region enevt add/remove functions
		public void add_PortfolioServiceUpdate(IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxPortfolioServiceEvents_SinkHelper tmpSinkHelper = new IPxPortfolioServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				// A separate Advise per handler; the cookie lets remove detach exactly this sink.
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_PortfolioServiceUpdateDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		public void remove_PortfolioServiceUpdate(IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxPortfolioServiceEvents_SinkHelper tmpSinkHelper = (IPxPortfolioServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_PortfolioServiceUpdateDelegate != null && tmpSinkHelper.m_PortfolioServiceUpdateDelegate.Equals(eventSink))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							// unadvise from the source the helper or a cookie
							// You must pass the cookie to the Unadvise method to identify the point.
							// You obtain the cookie when you call Advise.
							this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
							// Size counted before RemoveAt; 1 means no helpers remain, so the next
							// add reconnects through Init.
							if (size <= 1)
							{
								// we dont have any delegates to do unhook, good time to release the connection point
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							// Stops at the first match, since the old size no longer fits the
							// list.
							break;
						}
					}
				}
			}
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// If Cleanup throws, finalization is not suppressed.
			Cleanup();
			System.GC.SuppressFinalize(this);
		}

		#endregion
	}
}
