namespace NETDataEngine
{
	using System;
	using System.Runtime.InteropServices;

	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;


	internal sealed partial class IPxPreferenceServiceEvents_EventProvider : IPxPreferenceServiceEvents_Event, System.IDisposable
	{
		#region member variables
		// member variables
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One helper per subscription to either event. Null before the first subscription and
		/// after the last removal.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;// cache the IConnectionPoint for this event

		#endregion

		#region constructor
		/// <summary>
		/// The cast throws if the object does not implement IConnectionPointContainer. The lookup
		/// waits for the first subscription.
		/// </summary>
		public IPxPreferenceServiceEvents_EventProvider(Object RCWinterfaceOBJ)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWinterfaceOBJ;
		}
		// Call the Init function to initialize to the source
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			System.Guid SrcItrGuid = new System.Guid("78b351bd-e4cc-4f3f-9e84-c4496804f60d");
			// On failure an exception is raised and m_ConnectionPoint stays null, so the next add
			// retries.
			m_ConnectionPointContainer.FindConnectionPoint(ref SrcItrGuid, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;

			m_aEventSinkHelpers = new ArrayList();
		}

		#endregion

		#region enevt add/remove functions
		public void add_PreferenceTableSet(IPxPreferenceServiceEvents_PreferenceTableSetEventHandler eventSink)
		{
			// Serializes add, remove, the lazy Init and the release.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxPreferenceServiceEvents_SinkHelper tmpSinkHelper = new IPxPreferenceServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				// One Advise per subscription; the cookie is kept so remove can Unadvise that sink
				// alone.
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_PreferenceTableSetDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		public void remove_PreferenceTableSet(IPxPreferenceServiceEvents_PreferenceTableSetEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxPreferenceServiceEvents_SinkHelper tmpSinkHelper = (IPxPreferenceServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						// Helpers for the other event leave this field null, so they never match.
						if (tmpSinkHelper.m_PreferenceTableSetDelegate != null && tmpSinkHelper.m_PreferenceTableSetDelegate.Equals(eventSink))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							// unadvise from the source the helper or a cookie
							// You must pass the cookie to the Unadvise method to identify the point.
							// You obtain the cookie when you call Advise.
							this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
							// Size was counted before RemoveAt, so 1 means the list is now empty.
							// Both fields are nulled so the next add calls Init.
							if (size <= 1)
							{
								// we dont have any delegates to do unhook, good time to release the connection point
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							// Needed because the list shrank and the loop bound is stale.
							break;
						}
					}
				}
			}
		}
		public void add_PreferenceSetException(IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxPreferenceServiceEvents_SinkHelper tmpSinkHelper = new IPxPreferenceServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_PreferenceSetExceptionDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		public void remove_PreferenceSetException(IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxPreferenceServiceEvents_SinkHelper tmpSinkHelper = (IPxPreferenceServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_PreferenceSetExceptionDelegate != null && tmpSinkHelper.m_PreferenceSetExceptionDelegate.Equals(eventSink))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							// unadvise from the source the helper or a cookie
							// You must pass the cookie to the Unadvise method to identify the point.
							// You obtain the cookie when you call Advise.
							this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
							if (size <= 1)
							{
								// we dont have any delegates to do unhook, good time to release the connection point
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
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Suppression happens only after Cleanup returns without throwing.
			Cleanup();
			System.GC.SuppressFinalize(this);
		}

		#endregion
	}
}
