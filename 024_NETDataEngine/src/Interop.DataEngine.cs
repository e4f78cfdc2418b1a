/*
 * Bridges .NET event subscriptions to COM connection points for four event sources. Each provider
 * class wraps a connection point container. The first time a handler is added, Init finds one
 * connection point, and every handler then gets its own sink helper object that is advised to it.
 * The sinks, each holding its cookie and stored delegate, sit in a list shared by all of that
 * provider's event members. A remove method finds the sink holding an equal delegate and unadvises
 * it by cookie. Once the last sink goes, it releases the connection point and nulls both fields,
 * so the next add starts again from Init. Every add and remove locks on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace NETDataEngine
{
	#pragma warning disable 1591

	internal sealed partial class IPxServiceEvents_EventProvider : IPxServiceEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and only read by Init; it is kept for the provider's
		/// lifetime so Init can run again after the connection point has been released.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per successful add, in the order added. It is null before the
		/// first add and again after the last remove, which is how remove knows there is nothing to
		/// detach.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Non-null exactly while at least one sink is advised; add uses a null value as the signal
		/// to call Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the event interface identified by the 16-byte id below
		/// and starts an empty sink list. If FindConnectionPoint throws, both fields keep their old
		/// null values, so the next add simply tries Init again.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[16]
			{
				66, 139, 76, 196, 73, 128, 213, 17, 149, 251,
				0, 80, 218, 183, 107, 197
			});
			// The interface id is passed by ref because that is the shape of the ComTypes
			// FindConnectionPoint signature.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			// A fresh list is created here rather than in the constructor so that a release in
			// remove, which nulls the list, is undone by the next Init.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Every call advises a new sink, even for a handler already added, so adding the same
		/// delegate twice yields two sinks and two cookies, and it takes two removes to detach
		/// both.
		/// </summary>
		public void add_onNewData(IPxServiceEvents_onNewDataEventHandler handler)
		{
			lock (this)
			{
				// Lazy setup: the container is only queried once someone subscribes, and again
				// after the last subscriber has been removed.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxServiceEvents_SinkHelper sinkHelper = new IPxServiceEvents_SinkHelper();
				// The cookie returned by Advise identifies this one subscription; Unadvise in
				// remove needs exactly this value, so it is stored on the sink itself.
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_onNewDataDelegate = handler;
				// The sink is listed only after Advise succeeds, so a failing Advise leaves no
				// entry that remove could later try to unadvise.
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes only the first sink whose delegate equals handler; delegate equality compares
		/// target and method, so an equal but separately created delegate also matches. An unknown
		/// handler, or a call before any add, changes nothing.
		/// </summary>
		public void remove_onNewData(IPxServiceEvents_onNewDataEventHandler handler)
		{
			lock (this)
			{
				// Null means no sink is registered, either because nothing was ever added or
				// because the last one was removed and the connection point released.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// count is taken before any removal, so count == 1 below means the list has just
				// been emptied.
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxServiceEvents_SinkHelper sinkHelper = (IPxServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxServiceEvents_onNewDataEventHandler onNewDataDelegate = sinkHelper.m_onNewDataDelegate;
						// Example with three sinks where the second matches: index 0 fails, index
						// 1 matches, RemoveAt(1) and Unadvise run, count is 3, so the connection
						// point stays and the loop exits. With no match, index reaches 3 >= count
						// and the loop ends having changed nothing.
						if (onNewDataDelegate != null && onNewDataDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							// The entry leaves the list before Unadvise, so if Unadvise throws,
							// the sink is already forgotten and the connection point is still
							// held.
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Only the removal of the sole remaining sink releases the COM
							// connection point. Nulling both fields returns the provider to its
							// initial state for the next add.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The cast fails with an InvalidCastException when the object does not expose
		/// IConnectionPointContainer; no connection point is looked up until the first add.
		/// </summary>
		public IPxServiceEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Runs finalization through reflection on this instance, then suppresses the runtime's own
		/// finalizer call so it does not happen a second time. Advised sinks in the list are not
		/// unadvised here.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class IPxAlertServiceEvents_EventProvider : IPxAlertServiceEvents_Event, IDisposable
	{
		/// <summary>
		/// Kept for repeated Init calls after the connection point is released.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One list serves all four alert events, so sinks registered for different events sit side
		/// by side here.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Shared by all four alert events: the first add of any of them creates it, and the
		/// removal that empties the list releases it for all of them.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lazy lookup as the other providers, for the alert event interface named by the byte
		/// array below.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[16]
			{
				155, 222, 169, 183, 98, 94, 62, 79, 186, 97,
				136, 211, 135, 170, 39, 189
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each add advises a separate sink that carries only this event's delegate; the other
		/// delegate fields of that sink stay unset.
		/// </summary>
		public void add_AlertsTableUpdate(IPxAlertServiceEvents_AlertsTableUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxAlertServiceEvents_SinkHelper sinkHelper = new IPxAlertServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_AlertsTableUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Because the list mixes sinks for all alert events, this loop looks only at the
		/// table-update delegate field and skips sinks where it is null.
		/// </summary>
		public void remove_AlertsTableUpdate(IPxAlertServiceEvents_AlertsTableUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxAlertServiceEvents_SinkHelper sinkHelper = (IPxAlertServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxAlertServiceEvents_AlertsTableUpdateEventHandler alertsTableUpdateDelegate = sinkHelper.m_AlertsTableUpdateDelegate;
						// The null check excludes sinks registered through the other alert events,
						// whose table-update field was never set, before Equals is called.
						if (alertsTableUpdateDelegate != null && alertsTableUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// count here counts sinks of every alert event, so removing a
							// table-update handler releases the connection point only if no
							// handler of any alert event remains.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Shares the connection point and list with the other alert events; only the delegate
		/// field that is set differs.
		/// </summary>
		public void add_AlertStatusUpdate(IPxAlertServiceEvents_AlertStatusUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxAlertServiceEvents_SinkHelper sinkHelper = new IPxAlertServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_AlertStatusUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Matches only on the status-update delegate field, so an equal delegate added for a
		/// different alert event is never removed by this method.
		/// </summary>
		public void remove_AlertStatusUpdate(IPxAlertServiceEvents_AlertStatusUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxAlertServiceEvents_SinkHelper sinkHelper = (IPxAlertServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxAlertServiceEvents_AlertStatusUpdateEventHandler alertStatusUpdateDelegate = sinkHelper.m_AlertStatusUpdateDelegate;
						if (alertStatusUpdateDelegate != null && alertStatusUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// With one sink for each of two events, count is 2, so removing either
							// one keeps the connection point for the other.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same pattern: a new sink per call, with the cookie stored for the matching remove.
		/// </summary>
		public void add_AlertEMSUpdate(IPxAlertServiceEvents_AlertEMSUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxAlertServiceEvents_SinkHelper sinkHelper = new IPxAlertServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_AlertEMSUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// A handler that was never added, or was already removed, leaves the loop running until
		/// index reaches count with no change.
		/// </summary>
		public void remove_AlertEMSUpdate(IPxAlertServiceEvents_AlertEMSUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxAlertServiceEvents_SinkHelper sinkHelper = (IPxAlertServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxAlertServiceEvents_AlertEMSUpdateEventHandler alertEMSUpdateDelegate = sinkHelper.m_AlertEMSUpdateDelegate;
						if (alertEMSUpdateDelegate != null && alertEMSUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The shared lock keeps this add from interleaving with removes of other alert events that
		/// might release the connection point midway.
		/// </summary>
		public void add_AlertReceived(IPxAlertServiceEvents_AlertReceivedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxAlertServiceEvents_SinkHelper sinkHelper = new IPxAlertServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_AlertReceivedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removing the last sink of any alert event, including this one, nulls the list, so later
		/// removes of any alert event return at once.
		/// </summary>
		public void remove_AlertReceived(IPxAlertServiceEvents_AlertReceivedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxAlertServiceEvents_SinkHelper sinkHelper = (IPxAlertServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxAlertServiceEvents_AlertReceivedEventHandler alertReceivedDelegate = sinkHelper.m_AlertReceivedDelegate;
						if (alertReceivedDelegate != null && alertReceivedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only stores the container; the connection point is not looked up until the first handler
		/// of any alert event is added.
		/// </summary>
		public IPxAlertServiceEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Same reflective finalize-then-suppress sequence as the other providers; the sink list is
		/// left as it is.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class IPxTradeServiceEvents_EventProvider : IPxTradeServiceEvents_Event, IDisposable
	{
		/// <summary>
		/// Retained so Init can query the container again after a full release.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds sinks for both trade events together, each identified by whichever delegate field
		/// is set.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the trade event connection point by the interface id below and creates an empty
		/// sink list.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[16]
			{
				82, 123, 216, 147, 62, 150, 213, 17, 139, 93,
				0, 80, 218, 11, 242, 174
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// The first add of either trade event triggers Init; later adds reuse the same connection
		/// point.
		/// </summary>
		public void add_TradeTableUpdate(IPxTradeServiceEvents_TradeTableUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxTradeServiceEvents_SinkHelper sinkHelper = new IPxTradeServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_TradeTableUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Scans the shared trade list, comparing only the table-update delegate field of each
		/// sink.
		/// </summary>
		public void remove_TradeTableUpdate(IPxTradeServiceEvents_TradeTableUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxTradeServiceEvents_SinkHelper sinkHelper = (IPxTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxTradeServiceEvents_TradeTableUpdateEventHandler tradeTableUpdateDelegate = sinkHelper.m_TradeTableUpdateDelegate;
						// Sinks added for the exception event have a null table-update field and
						// are skipped by this check.
						if (tradeTableUpdateDelegate != null && tradeTableUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers a sink for the exception event on the same connection point as table updates.
		/// </summary>
		public void add_TradeUpdateException(IPxTradeServiceEvents_TradeUpdateExceptionEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxTradeServiceEvents_SinkHelper sinkHelper = new IPxTradeServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_TradeUpdateExceptionDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// The first equal delegate wins; if it was added twice, one sink and cookie remain advised
		/// after this call.
		/// </summary>
		public void remove_TradeUpdateException(IPxTradeServiceEvents_TradeUpdateExceptionEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxTradeServiceEvents_SinkHelper sinkHelper = (IPxTradeServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxTradeServiceEvents_TradeUpdateExceptionEventHandler tradeUpdateExceptionDelegate = sinkHelper.m_TradeUpdateExceptionDelegate;
						if (tradeUpdateExceptionDelegate != null && tradeUpdateExceptionDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Releases the trade connection point only when this removal empties
							// the list shared by both trade events.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Defers all COM lookups until a trade handler is added.
		/// </summary>
		public IPxTradeServiceEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Same reflective finalize-then-suppress sequence as the other providers.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class IPxMarginServiceEvents_EventProvider : IPxMarginServiceEvents_Event, IDisposable
	{
		/// <summary>
		/// Retained for repeated lookups after the margin connection point is released.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Shared by all four margin events; each sink carries the delegate of the single event it
		/// was added for.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Lazy lookup of the margin event connection point by the id below, with a new empty sink
		/// list.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[16]
			{
				138, 139, 96, 166, 109, 118, 217, 73, 188, 167,
				218, 32, 28, 207, 136, 230
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each call costs one Advise round trip and one more list entry, even for a delegate
		/// already present.
		/// </summary>
		public void add_MarginCallHistoryUpdate(IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper sinkHelper = new IPxMarginServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MarginCallHistoryUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Only sinks with a non-null history-update delegate equal to handler are candidates.
		/// </summary>
		public void remove_MarginCallHistoryUpdate(IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxMarginServiceEvents_SinkHelper sinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler marginCallHistoryUpdateDelegate = sinkHelper.m_MarginCallHistoryUpdateDelegate;
						if (marginCallHistoryUpdateDelegate != null && marginCallHistoryUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								// Reached only when count was 1, meaning this was the last margin
								// sink of any event.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds a sink for debit-interest updates to the shared margin list and connection point.
		/// </summary>
		public void add_MarginDebitInterestUpdate(IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper sinkHelper = new IPxMarginServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MarginDebitInterestUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// The list is null both before any margin add and after a full release, and either case
		/// returns at once.
		/// </summary>
		public void remove_MarginDebitInterestUpdate(IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxMarginServiceEvents_SinkHelper sinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Reading the field into a local lets the null check and Equals use one
						// value.
						IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler marginDebitInterestUpdateDelegate = sinkHelper.m_MarginDebitInterestUpdateDelegate;
						if (marginDebitInterestUpdateDelegate != null && marginDebitInterestUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Advise runs while the lock is held, so concurrent adds on this provider are advised one
		/// at a time.
		/// </summary>
		public void add_MarginRequirementAccountUpdate(IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper sinkHelper = new IPxMarginServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MarginRequirementAccountUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Example: sinks [history, account, account] and handler equal to both account delegates:
		/// index 1 matches first, so only that sink is removed and unadvised, and count 3 keeps the
		/// connection point.
		/// </summary>
		public void remove_MarginRequirementAccountUpdate(IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxMarginServiceEvents_SinkHelper sinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler marginRequirementAccountUpdateDelegate = sinkHelper.m_MarginRequirementAccountUpdateDelegate;
						if (marginRequirementAccountUpdateDelegate != null && marginRequirementAccountUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same per-handler sink registration as the other margin events.
		/// </summary>
		public void add_MarginRequirementAdHocUpdate(IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IPxMarginServiceEvents_SinkHelper sinkHelper = new IPxMarginServiceEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out int pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MarginRequirementAdHocUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Once the last margin sink is removed, the next add of any margin event runs Init again
		/// from the stored container.
		/// </summary>
		public void remove_MarginRequirementAdHocUpdate(IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						IPxMarginServiceEvents_SinkHelper sinkHelper = (IPxMarginServiceEvents_SinkHelper)m_aEventSinkHelpers[index];
						IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler marginRequirementAdHocUpdateDelegate = sinkHelper.m_MarginRequirementAdHocUpdateDelegate;
						if (marginRequirementAdHocUpdateDelegate != null && marginRequirementAdHocUpdateDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Requires an object that exposes IConnectionPointContainer; nothing else is set up here.
		/// </summary>
		public IPxMarginServiceEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Same reflective finalize-then-suppress sequence as the other providers.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
