namespace NETDataEngine
{
	using System;
	using System.Runtime.InteropServices;

	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;


	internal sealed partial class IPxAssetTrackerAccountServiceEvents_EventProvider : IPxAssetTrackerAccountServiceEvents_Event, System.IDisposable
	{
		#region member variables
		// member variables
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One sink helper per subscription, shared by every event of this interface. Null until
		/// the first subscription, and set back to null when the last one is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no connection is held. Each add method calls Init when it finds null.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;// cache the IConnectionPoint for this event

		#endregion

		#region constructor
		/// <summary>
		/// The connection point is not looked up here, only on the first subscription. The cast
		/// throws if the object does not implement IConnectionPointContainer.
		/// </summary>
		public IPxAssetTrackerAccountServiceEvents_EventProvider(Object RCWinterfaceOBJ)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWinterfaceOBJ;
		}
		// Call the Init function to initialize to the source
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			// Identifies the source interface whose connection point this provider advises on.
			System.Guid SrcItrGuid = new System.Guid("400d9e61-9b78-4180-80a6-5dc752b4b2e1");
			// A failing HRESULT surfaces as an exception. m_ConnectionPoint then stays null and
			// the next subscription tries again.
			m_ConnectionPointContainer.FindConnectionPoint(ref SrcItrGuid, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;

			// Init runs only while m_ConnectionPoint is null, and both fields are nulled together
			// on release, so no live helper is lost here.
			m_aEventSinkHelpers = new ArrayList();
		}

		#endregion

		#region enevt add/remove functions
		public void add_ATAccountAdded(IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler eventSink)
		{
			// All add and remove calls on this instance are serialized, so the lazy Init and the
			// release at the last removal cannot interleave with another subscription.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = new IPxAssetTrackerAccountServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				// Each subscription gets its own Advise and cookie, so adding the same delegate
				// twice registers two sinks with the source. If Advise throws, the helper is never
				// stored.
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				// Unadvise needs this cookie later; without it the source would keep calling the
				// helper.
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_ATAccountAddedDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		public void remove_ATAccountAdded(IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler eventSink)
		{
			lock (this)
			{
				// Null when nothing was subscribed or the last subscription is gone; removing then
				// does nothing.
				if (m_aEventSinkHelpers != null)
				{
					// Taken before RemoveAt, so a value of 1 means the removed helper was the only
					// one left.
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = (IPxAssetTrackerAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						// Helpers made for other events leave this field null, so only
						// subscriptions to this event match. Delegate equality compares target and
						// method, so a newly built delegate for the same handler still matches.
						if (tmpSinkHelper.m_ATAccountAddedDelegate != null && tmpSinkHelper.m_ATAccountAddedDelegate.Equals(eventSink))
						{
							// Only the first match is removed; a delegate subscribed twice needs
							// two removals.
							this.m_aEventSinkHelpers.RemoveAt(i);
							// unadvise from the source the helper or a cookie
							// You must pass the cookie to the Unadvise method to identify the point.
							// You obtain the cookie when you call Advise.
							this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
							// With size 1 the list is now empty. Releasing and nulling both fields
							// makes the next add call Init again. This counts helpers of every
							// event here, not only this one.
							if (size <= 1)
							{
								// we dont have any delegates to do unhook, good time to release the connection point
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							// The list has shrunk, so looping on with the old size would index
							// past its end.
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ATAccountAdded; the delegate goes into m_ATAccountDeletedDelegate.
		/// </summary>
		public void add_ATAccountDeleted(IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = new IPxAssetTrackerAccountServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_ATAccountDeletedDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_ATAccountAdded, matching on m_ATAccountDeletedDelegate.
		/// </summary>
		public void remove_ATAccountDeleted(IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = (IPxAssetTrackerAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_ATAccountDeletedDelegate != null && tmpSinkHelper.m_ATAccountDeletedDelegate.Equals(eventSink))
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
		/// <summary>
		/// Same steps as add_ATAccountAdded; the delegate goes into m_ATAccountUpdatedDelegate.
		/// </summary>
		public void add_ATAccountUpdated(IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = new IPxAssetTrackerAccountServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_ATAccountUpdatedDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_ATAccountAdded, matching on m_ATAccountUpdatedDelegate.
		/// </summary>
		public void remove_ATAccountUpdated(IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = (IPxAssetTrackerAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_ATAccountUpdatedDelegate != null && tmpSinkHelper.m_ATAccountUpdatedDelegate.Equals(eventSink))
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
		/// <summary>
		/// Same steps as add_ATAccountAdded; the delegate goes into m_PxAccountUpdatedDelegate.
		/// </summary>
		public void add_PxAccountUpdated(IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = new IPxAssetTrackerAccountServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_PxAccountUpdatedDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_ATAccountAdded, matching on m_PxAccountUpdatedDelegate.
		/// </summary>
		public void remove_PxAccountUpdated(IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = (IPxAssetTrackerAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_PxAccountUpdatedDelegate != null && tmpSinkHelper.m_PxAccountUpdatedDelegate.Equals(eventSink))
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
		/// <summary>
		/// Same steps as add_ATAccountAdded; the delegate goes into
		/// m_ATAccountUpdateFailedDelegate.
		/// </summary>
		public void add_ATAccountUpdateFailed(IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = new IPxAssetTrackerAccountServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_ATAccountUpdateFailedDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_ATAccountAdded, matching on m_ATAccountUpdateFailedDelegate.
		/// </summary>
		public void remove_ATAccountUpdateFailed(IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = (IPxAssetTrackerAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_ATAccountUpdateFailedDelegate != null && tmpSinkHelper.m_ATAccountUpdateFailedDelegate.Equals(eventSink))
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
		/// <summary>
		/// Same steps as add_ATAccountAdded; the delegate goes into m_TransactionAddedDelegate.
		/// </summary>
		public void add_TransactionAdded(IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = new IPxAssetTrackerAccountServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_TransactionAddedDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_ATAccountAdded, matching on m_TransactionAddedDelegate.
		/// </summary>
		public void remove_TransactionAdded(IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = (IPxAssetTrackerAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_TransactionAddedDelegate != null && tmpSinkHelper.m_TransactionAddedDelegate.Equals(eventSink))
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
		/// <summary>
		/// Same steps as add_ATAccountAdded; the delegate goes into m_TransactionAddFailedDelegate.
		/// </summary>
		public void add_TransactionAddFailed(IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// populate a new SinkHelper and initialize its values
				IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = new IPxAssetTrackerAccountServiceEvents_SinkHelper();
				int cookie = 0;

				// You are passing the sinkObject into the Advise method.
				// If a source calls a method in the event object, the call
				// goes to the object's ISomeSourceEvents interface.
				// The source obtains the pointer to this interface when it calls the Advise method.
				object tmpObject = tmpSinkHelper;
				m_ConnectionPoint.Advise(tmpObject, out cookie);
				tmpSinkHelper.m_dwCookie = cookie;

				// assign the delegate in the SinkHelper to event sink that the client provided
				tmpSinkHelper.m_TransactionAddFailedDelegate = eventSink;

				m_aEventSinkHelpers.Add(tmpSinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_ATAccountAdded, matching on m_TransactionAddFailedDelegate.
		/// </summary>
		public void remove_TransactionAddFailed(IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler eventSink)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for (int i = 0; i < size; i++)
					{
						IPxAssetTrackerAccountServiceEvents_SinkHelper tmpSinkHelper = (IPxAssetTrackerAccountServiceEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (tmpSinkHelper.m_TransactionAddFailedDelegate != null && tmpSinkHelper.m_TransactionAddFailedDelegate.Equals(eventSink))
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

		/// <summary>
		/// Finalization is suppressed only after Finalize returns; if Finalize throws, the object
		/// stays registered for finalization.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			System.GC.SuppressFinalize(this);
		}

		#endregion
	}
}
