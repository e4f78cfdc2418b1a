/*
 * Connects events raised through connection points on a container object to .NET delegates, for
 * several event interfaces. Each event provider holds a weak reference to the container. When a
 * handler is added and no connection point is held, the provider asks the container for one
 * connection point by interface id. Every add call creates a fresh sink helper, advises it on that
 * connection point, stores the returned cookie and the handler in the helper, and keeps the helper
 * in a list, all under a lock on the provider. A remove call finds the first helper whose delegate
 * for that event equals the handler and unadvises its cookie; when that was the last helper, it
 * releases the connection point so a later add starts over. Sink helpers implement the event
 * interfaces and pass each callback to the delegate they hold, doing nothing when that delegate is
 * null.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Interop.DataEngine
{
	internal sealed partial class IPxChartFilterServiceEvents_EventProvider : IPxChartFilterServiceEvents_Event, IDisposable
	{
		/// <summary>
		/// Held weakly so the provider does not keep the container alive. Init reads its Target, so
		/// the container must still be reachable whenever the connection point has to be looked up
		/// again.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Sink helpers currently advised, one per add call, in the order added. It is null before
		/// Init and again after the last helper is removed, and the remove methods treat null as
		/// nothing to remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// A null value here is the only test the add methods use to decide whether Init must run
		/// first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for one event interface on the container and starts an
		/// empty helper list. The add methods call it under the lock only while m_ConnectionPoint
		/// is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			// The id must name the event interface the sink helpers implement, because Advise
			// hands those helpers to whatever connection point this id selects.
			Guid riid = new Guid(new byte[16]
			{
				211, 30, 170, 7, 72, 199, 110, 71, 178, 47,
				125, 142, 215, 107, 133, 167
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
			// Both fields are set together here and cleared together on the last removal. If
			// FindConnectionPoint throws, neither field changes, and the next add tries Init
			// again.
			m_ConnectionPoint = ppCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Gives each added handler its own advise connection. The same handler added twice gets
		/// two helpers and two cookies, so it is called twice per event until it has been removed
		/// twice.
		/// </summary>
		public void add_ChartDataReceived(IPxChartFilterServiceEvents_ChartDataReceivedEventHandler handler)
		{
			try
			{
				// Every add and remove locks the provider instance, so the lazy Init, the Advise
				// and the list update happen as one step with respect to other subscribers.
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = new IPxChartFilterServiceEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise runs before the handler is stored, so an event arriving in that gap
				// reaches a helper whose delegate is still null and passes nothing on. If Advise
				// throws, the helper is never listed, and the finally block still releases the
				// lock.
				m_ConnectionPoint.Advise(iPxChartFilterServiceEvents_SinkHelper, out pdwCookie);
				// Unadvise needs this cookie later to disconnect exactly this helper.
				iPxChartFilterServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxChartFilterServiceEvents_SinkHelper.m_ChartDataReceivedDelegate = handler;
				m_aEventSinkHelpers.Add(iPxChartFilterServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes only the first helper whose ChartDataReceived delegate equals handler under
		/// delegate equality, which compares the target and the method. A handler that was never
		/// added, or a call made after everything was released, changes nothing.
		/// </summary>
		public void remove_ChartDataReceived(IPxChartFilterServiceEvents_ChartDataReceivedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					// count is read before RemoveAt, so count <= 1 below means the removed helper
					// was the only one in the list. For example, with two helpers the first
					// removal sees 2 and keeps the connection point, and the second sees 1 and
					// releases it.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = (IPxChartFilterServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Helpers created by the other add methods leave this delegate null, so
						// the null check skips them even when the same delegate object was used
						// for another event.
						if (iPxChartFilterServiceEvents_SinkHelper.m_ChartDataReceivedDelegate != null && iPxChartFilterServiceEvents_SinkHelper.m_ChartDataReceivedDelegate.Equals(handler))
						{
							// The loop breaks right after this removal, so the items that shift
							// down after RemoveAt are never read with a stale index.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxChartFilterServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								// Releasing the wrapper and clearing both fields makes the next
								// add run Init again and fetch a fresh connection point.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same steps as add_ChartDataReceived; the new helper carries only the FilterDataReceived
		/// delegate.
		/// </summary>
		public void add_FilterDataReceived(IPxChartFilterServiceEvents_FilterDataReceivedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = new IPxChartFilterServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxChartFilterServiceEvents_SinkHelper, out pdwCookie);
				iPxChartFilterServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxChartFilterServiceEvents_SinkHelper.m_FilterDataReceivedDelegate = handler;
				m_aEventSinkHelpers.Add(iPxChartFilterServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the FilterDataReceived delegate alone, so removing a handler here never
		/// detaches a registration made for another event.
		/// </summary>
		public void remove_FilterDataReceived(IPxChartFilterServiceEvents_FilterDataReceivedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = (IPxChartFilterServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxChartFilterServiceEvents_SinkHelper.m_FilterDataReceivedDelegate != null && iPxChartFilterServiceEvents_SinkHelper.m_FilterDataReceivedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxChartFilterServiceEvents_SinkHelper.m_dwCookie);
							// The release happens only when the list held one helper before this
							// removal, whichever event that helper served.
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The helper carries only the ChartObservationDataUpdated delegate. Every helper on this
		/// connection point still receives every event, and only the matching delegate passes it
		/// on.
		/// </summary>
		public void add_ChartObservationDataUpdated(IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = new IPxChartFilterServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxChartFilterServiceEvents_SinkHelper, out pdwCookie);
				iPxChartFilterServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxChartFilterServiceEvents_SinkHelper.m_ChartObservationDataUpdatedDelegate = handler;
				m_aEventSinkHelpers.Add(iPxChartFilterServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Symmetric to add_ChartObservationDataUpdated: it unadvises one cookie and releases the
		/// connection point only when no other helper remains.
		/// </summary>
		public void remove_ChartObservationDataUpdated(IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = (IPxChartFilterServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxChartFilterServiceEvents_SinkHelper.m_ChartObservationDataUpdatedDelegate != null && iPxChartFilterServiceEvents_SinkHelper.m_ChartObservationDataUpdatedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxChartFilterServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Adds a ChartRequestFailed handler with its own cookie. A handler added for another event
		/// does not count as added here.
		/// </summary>
		public void add_ChartRequestFailed(IPxChartFilterServiceEvents_ChartRequestFailedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = new IPxChartFilterServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxChartFilterServiceEvents_SinkHelper, out pdwCookie);
				iPxChartFilterServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxChartFilterServiceEvents_SinkHelper.m_ChartRequestFailedDelegate = handler;
				m_aEventSinkHelpers.Add(iPxChartFilterServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// When several helpers hold equal ChartRequestFailed delegates, only the earliest added is
		/// removed per call.
		/// </summary>
		public void remove_ChartRequestFailed(IPxChartFilterServiceEvents_ChartRequestFailedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = (IPxChartFilterServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxChartFilterServiceEvents_SinkHelper.m_ChartRequestFailedDelegate != null && iPxChartFilterServiceEvents_SinkHelper.m_ChartRequestFailedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxChartFilterServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same steps as the other add methods; the helper carries only the FilterRequestFailed
		/// delegate.
		/// </summary>
		public void add_FilterRequestFailed(IPxChartFilterServiceEvents_FilterRequestFailedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = new IPxChartFilterServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxChartFilterServiceEvents_SinkHelper, out pdwCookie);
				iPxChartFilterServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxChartFilterServiceEvents_SinkHelper.m_FilterRequestFailedDelegate = handler;
				m_aEventSinkHelpers.Add(iPxChartFilterServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Ends like the other remove methods: unadvise, then release the connection point if the
		/// list held one helper before this removal.
		/// </summary>
		public void remove_FilterRequestFailed(IPxChartFilterServiceEvents_FilterRequestFailedEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxChartFilterServiceEvents_SinkHelper iPxChartFilterServiceEvents_SinkHelper = (IPxChartFilterServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxChartFilterServiceEvents_SinkHelper.m_FilterRequestFailedDelegate != null && iPxChartFilterServiceEvents_SinkHelper.m_FilterRequestFailedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxChartFilterServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException for a non-null object that does not implement
		/// IConnectionPointContainer, so a wrong container fails when the provider is built, before
		/// any subscription.
		/// </summary>
		public IPxChartFilterServiceEvents_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}

		/// <summary>
		/// Runs Cleanup and then suppresses finalization, so the finalizer is skipped once Dispose
		/// has run.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Callback object handed to Advise. ClassInterfaceType.None exposes only the implemented event
	/// interface, and FHidden marks the type hidden in type library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IPxTaxLotsServiceEvents_SinkHelper : IPxTaxLotsServiceEvents
	{
		/// <summary>
		/// At most one of the two delegates is set on a helper created by the provider, so a helper
		/// forwards only the event it was created for.
		/// </summary>
		public IPxTaxLotsServiceEvents_onNewDataEventHandler m_onNewDataDelegate;

		public IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler m_TaxLotsTableUpdateTraderDelegate;

		/// <summary>
		/// Cookie of this helper's advise connection, set by the provider right after Advise; it
		/// stays 0 until then.
		/// </summary>
		public int m_dwCookie;

		internal IPxTaxLotsServiceEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_onNewDataDelegate = null;
			m_TaxLotsTableUpdateTraderDelegate = null;
		}

		/// <summary>
		/// Every advised helper on the connection point receives this call. Only the helper whose
		/// onNewData delegate is set passes it on, and the others return without doing anything.
		/// </summary>
		public void onNewData()
		{
			if (m_onNewDataDelegate != null)
			{
				m_onNewDataDelegate();
			}
		}

		/// <summary>
		/// Passes the three strings through unchanged and in the same order. A helper with no
		/// delegate for this event ignores the call.
		/// </summary>
		public void TaxLotsTableUpdateTrader(string TaxLotsTableID, string AccountCode, string TaxLotsID)
		{
			if (m_TaxLotsTableUpdateTraderDelegate != null)
			{
				m_TaxLotsTableUpdateTraderDelegate(TaxLotsTableID, AccountCode, TaxLotsID);
			}
		}
	}

	internal sealed partial class IPxTaxLotsServiceEvents_EventProvider : IPxTaxLotsServiceEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak reference to the container, for the same reason as in the chart filter provider.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lookup as the chart filter Init, but with the tax lots event interface id; sink
		/// helpers advised here must implement IPxTaxLotsServiceEvents.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid riid = new Guid(new byte[16]
			{
				19, 168, 219, 48, 54, 167, 50, 77, 139, 191,
				247, 105, 238, 71, 50, 68
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Creates and advises a dedicated helper whose only delegate is onNewData, then records it
		/// in the list.
		/// </summary>
		public void add_onNewData(IPxTaxLotsServiceEvents_onNewDataEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxTaxLotsServiceEvents_SinkHelper iPxTaxLotsServiceEvents_SinkHelper = new IPxTaxLotsServiceEvents_SinkHelper();
				int pdwCookie = 0;
				// If Advise throws, no helper is listed and no cookie is stored. When Init ran
				// just before, though, the connection point and the empty list stay in place.
				m_ConnectionPoint.Advise(iPxTaxLotsServiceEvents_SinkHelper, out pdwCookie);
				iPxTaxLotsServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxTaxLotsServiceEvents_SinkHelper.m_onNewDataDelegate = handler;
				m_aEventSinkHelpers.Add(iPxTaxLotsServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes the first helper whose onNewData delegate equals handler. It also unadvises that
		/// helper's cookie and releases the connection point when that helper was the last one.
		/// </summary>
		public void remove_onNewData(IPxTaxLotsServiceEvents_onNewDataEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					// count is taken before RemoveAt, so a list of one helper leads to the release
					// branch after this removal.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxTaxLotsServiceEvents_SinkHelper iPxTaxLotsServiceEvents_SinkHelper = (IPxTaxLotsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxTaxLotsServiceEvents_SinkHelper.m_onNewDataDelegate != null && iPxTaxLotsServiceEvents_SinkHelper.m_onNewDataDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxTaxLotsServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Adds a TaxLotsTableUpdateTrader handler through its own advise connection. Adding the
		/// same handler twice needs two removes.
		/// </summary>
		public void add_TaxLotsTableUpdateTrader(IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxTaxLotsServiceEvents_SinkHelper iPxTaxLotsServiceEvents_SinkHelper = new IPxTaxLotsServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxTaxLotsServiceEvents_SinkHelper, out pdwCookie);
				iPxTaxLotsServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxTaxLotsServiceEvents_SinkHelper.m_TaxLotsTableUpdateTraderDelegate = handler;
				m_aEventSinkHelpers.Add(iPxTaxLotsServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only the TaxLotsTableUpdateTrader delegate, so an onNewData registration made
		/// with an equal delegate stays connected.
		/// </summary>
		public void remove_TaxLotsTableUpdateTrader(IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxTaxLotsServiceEvents_SinkHelper iPxTaxLotsServiceEvents_SinkHelper = (IPxTaxLotsServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxTaxLotsServiceEvents_SinkHelper.m_TaxLotsTableUpdateTraderDelegate != null && iPxTaxLotsServiceEvents_SinkHelper.m_TaxLotsTableUpdateTraderDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxTaxLotsServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Accepts null, because the cast of null succeeds. Init would then find no target and fail
		/// at the first add.
		/// </summary>
		public IPxTaxLotsServiceEvents_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}

		/// <summary>
		/// Same disposal as the chart filter provider: Cleanup first, then finalization suppressed.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for IPxMarginServiceEvents. Each instance the provider creates has exactly one of the
	/// four delegates set.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IPxMarginServiceEvents_SinkHelper : IPxMarginServiceEvents
	{
		public IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler m_MarginCallHistoryUpdateDelegate;

		public IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler m_MarginDebitInterestUpdateDelegate;

		public IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler m_MarginRequirementAccountUpdateDelegate;

		public IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler m_MarginRequirementAdHocUpdateDelegate;

		/// <summary>
		/// Advise cookie used by the provider's remove methods to unadvise this helper.
		/// </summary>
		public int m_dwCookie;

		internal IPxMarginServiceEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_MarginCallHistoryUpdateDelegate = null;
			m_MarginDebitInterestUpdateDelegate = null;
			m_MarginRequirementAccountUpdateDelegate = null;
			m_MarginRequirementAdHocUpdateDelegate = null;
		}

		/// <summary>
		/// Called on every advised margin helper. It forwards MarginCallTableID only when this
		/// helper was created for MarginCallHistoryUpdate.
		/// </summary>
		public void MarginCallHistoryUpdate(string MarginCallTableID)
		{
			if (m_MarginCallHistoryUpdateDelegate != null)
			{
				m_MarginCallHistoryUpdateDelegate(MarginCallTableID);
			}
		}

		public void MarginDebitInterestUpdate(string MarginDebitInterestTableID)
		{
			if (m_MarginDebitInterestUpdateDelegate != null)
			{
				m_MarginDebitInterestUpdateDelegate(MarginDebitInterestTableID);
			}
		}

		/// <summary>
		/// Forwards both strings in their received order, or does nothing when this helper has no
		/// delegate for the event.
		/// </summary>
		public void MarginRequirementAccountUpdate(string MarginReqTableID, string ClearingAccount)
		{
			if (m_MarginRequirementAccountUpdateDelegate != null)
			{
				m_MarginRequirementAccountUpdateDelegate(MarginReqTableID, ClearingAccount);
			}
		}

		/// <summary>
		/// Forwards all three identifiers unchanged, or does nothing when no delegate is set.
		/// </summary>
		public void MarginRequirementAdHocUpdate(string MarginReqTableID, string ClearingAccount, string ProcessTableID)
		{
			if (m_MarginRequirementAdHocUpdateDelegate != null)
			{
				m_MarginRequirementAdHocUpdateDelegate(MarginReqTableID, ClearingAccount, ProcessTableID);
			}
		}
	}

	internal sealed partial class IPxMarginServiceEvents_EventProvider : IPxMarginServiceEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak reference to the container, looked up only while Init runs.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the margin events connection point by its interface id and resets the helper list.
		/// It runs again after each full release.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid riid = new Guid(new byte[16]
			{
				138, 139, 96, 166, 109, 118, 217, 73, 188, 167,
				218, 32, 28, 207, 136, 230
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Adds a dedicated helper for MarginCallHistoryUpdate, locked like the other providers'
		/// add methods.
		/// </summary>
		public void add_MarginCallHistoryUpdate(IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = new IPxMarginServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxMarginServiceEvents_SinkHelper, out pdwCookie);
				iPxMarginServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxMarginServiceEvents_SinkHelper.m_MarginCallHistoryUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(iPxMarginServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Uses the same first-match, pre-removal count logic as the other providers' remove
		/// methods.
		/// </summary>
		public void remove_MarginCallHistoryUpdate(IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxMarginServiceEvents_SinkHelper.m_MarginCallHistoryUpdateDelegate != null && iPxMarginServiceEvents_SinkHelper.m_MarginCallHistoryUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxMarginServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The helper carries only the MarginDebitInterestUpdate delegate, so it passes on nothing
		/// for the other margin events.
		/// </summary>
		public void add_MarginDebitInterestUpdate(IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = new IPxMarginServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxMarginServiceEvents_SinkHelper, out pdwCookie);
				iPxMarginServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxMarginServiceEvents_SinkHelper.m_MarginDebitInterestUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(iPxMarginServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removing the last remaining helper here releases the connection point shared by all four
		/// margin events.
		/// </summary>
		public void remove_MarginDebitInterestUpdate(IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxMarginServiceEvents_SinkHelper.m_MarginDebitInterestUpdateDelegate != null && iPxMarginServiceEvents_SinkHelper.m_MarginDebitInterestUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxMarginServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Adds a MarginRequirementAccountUpdate handler; Init runs first when nothing is connected
		/// yet.
		/// </summary>
		public void add_MarginRequirementAccountUpdate(IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = new IPxMarginServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxMarginServiceEvents_SinkHelper, out pdwCookie);
				iPxMarginServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxMarginServiceEvents_SinkHelper.m_MarginRequirementAccountUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(iPxMarginServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Delegate equality decides the match, so a different delegate instance wrapping the same
		/// target and method also removes the registration.
		/// </summary>
		public void remove_MarginRequirementAccountUpdate(IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxMarginServiceEvents_SinkHelper.m_MarginRequirementAccountUpdateDelegate != null && iPxMarginServiceEvents_SinkHelper.m_MarginRequirementAccountUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxMarginServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Adds a MarginRequirementAdHocUpdate handler through its own cookie.
		/// </summary>
		public void add_MarginRequirementAdHocUpdate(IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = new IPxMarginServiceEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iPxMarginServiceEvents_SinkHelper, out pdwCookie);
				iPxMarginServiceEvents_SinkHelper.m_dwCookie = pdwCookie;
				iPxMarginServiceEvents_SinkHelper.m_MarginRequirementAdHocUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(iPxMarginServiceEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// After this removal, if no helpers remain, both fields become null and the next add of
		/// any margin event reconnects.
		/// </summary>
		public void remove_MarginRequirementAdHocUpdate(IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IPxMarginServiceEvents_SinkHelper iPxMarginServiceEvents_SinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (iPxMarginServiceEvents_SinkHelper.m_MarginRequirementAdHocUpdateDelegate != null && iPxMarginServiceEvents_SinkHelper.m_MarginRequirementAdHocUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(iPxMarginServiceEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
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
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The cast throws for a non-null object that is not a connection point container.
		/// </summary>
		public IPxMarginServiceEvents_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer);
		}

		/// <summary>
		/// Cleanup runs before finalization is suppressed, so an exception from Cleanup leaves the
		/// finalizer registered.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for multi-leg quote events. It holds a single delegate and its advise cookie.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IPxMultiLegQuoteServiceEvents_SinkHelper : IPxMultiLegQuoteServiceEvents
	{
		public IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler m_MultiLegQuoteUpdateDelegate;

		public int m_dwCookie;

		internal IPxMultiLegQuoteServiceEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_MultiLegQuoteUpdateDelegate = null;
		}

		/// <summary>
		/// Forwards PacketID only when a delegate is set; otherwise the callback does nothing.
		/// </summary>
		public void MultiLegQuoteUpdate(string PacketID)
		{
			if (m_MultiLegQuoteUpdateDelegate != null)
			{
				m_MultiLegQuoteUpdateDelegate(PacketID);
			}
		}
	}
}
