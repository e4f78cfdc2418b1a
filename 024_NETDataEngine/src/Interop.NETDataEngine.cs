/*
 * Connects COM connection-point events to .NET delegate handlers for two event sources. Each
 * provider keeps the source object as an IConnectionPointContainer. On the first handler added, it
 * looks up one connection point and creates the list of sink helpers. Each add creates a new sink,
 * advises it on the connection point, and stores the returned cookie and the handler in that sink.
 * Each remove finds the first sink of that event holding an equal handler and unadvises it by its
 * cookie; if that sink was the only one, it releases the connection point and clears the list, so
 * the next add initialises again. All add and remove calls lock on the provider instance.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Security;
namespace NETDataEngine
{
/// <summary>
/// AccountServiceEventProvider class.
/// </summary>
internal sealed partial class IPxAccountServiceEvents_EventProvider : IPxAccountServiceEvents_Event, System.IDisposable
{
        // connection point container
	private IConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// One sink helper per added handler, in the order added; null before the first add and again
	/// after the last sink is removed.
	/// </summary>
	private System.Collections.ArrayList m_aEventSinkHelpers;
	/// <summary>
	/// Null means not yet looked up or already released; each add method tests it to decide whether
	/// to call Init.
	/// </summary>
	private IConnectionPoint m_ConnectionPoint;

	private void Init()
	{
	  IConnectionPoint oPoint = null;
	  // These bytes are the identifier of the outgoing event interface whose connection point is
	  // requested; it is passed by ref because FindConnectionPoint takes it that way.
	  System.Guid guid = new System.Guid(new byte[] {
              (0x63), (0xb9), (0xa4), (0x24), 
              (0x1),  (0xb4), (0xd5), (0x11), 
              (0x93), (0x3e), (0), (0xc0), 
              (0x4f), (0x17), (0x6f), (0xbb) });

          // If this call throws, m_ConnectionPoint stays null, so the next add calls Init again.
          this.m_ConnectionPointContainer.FindConnectionPoint( ref guid, out oPoint); 
	  m_ConnectionPoint = (IConnectionPoint)oPoint;
	  m_aEventSinkHelpers = new System.Collections.ArrayList();
	}

	public void add_AccountListUpdated(IPxAccountServiceEvents_AccountListUpdatedEventHandler handler)
	{
// Locking on this serialises every add and remove across all events, since they share one list and
// one connection point.
lock(this)
{
		if(null == m_ConnectionPoint )
		{
		  Init();
		}

		// Each handler gets its own sink and its own Advise call, so adding the same handler twice
		// advises twice and needs two removes.
		IPxAccountServiceEvents_SinkHelper oSink = new IPxAccountServiceEvents_SinkHelper();
		int nCookie;
		// If Advise throws, the sink is never added to the list.
		this.m_ConnectionPoint.Advise(oSink, out nCookie); 
		// The cookie is kept so that the remove method can unadvise this exact sink.
		oSink.m_dwCookie = nCookie;
		oSink.m_AccountListUpdatedDelegate = handler;
		this.m_aEventSinkHelpers.Add(oSink);
}
	}
	public void remove_AccountListUpdated(IPxAccountServiceEvents_AccountListUpdatedEventHandler handler)
	{
lock(this)
{
		// A null list means no handler is advised, so there is nothing to remove.
		if(null == this.m_aEventSinkHelpers)
		{
		 return;
		}

		// The count is taken before any removal; the loop breaks right after RemoveAt, so the
		// shrunken list is never indexed past its end.
		int nCount = this.m_aEventSinkHelpers.Count;
		int i;
		for(i = 0; i < nCount; i++)
		{

			IPxAccountServiceEvents_SinkHelper oSink = (IPxAccountServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
			// Sinks created for other events leave this delegate null and are skipped.
			if(null == oSink.m_AccountListUpdatedDelegate)
			{
			 continue;
			}

			// The double negation reduces to Equals(handler) being true, so only the first sink
			// holding an equal delegate is removed and any later duplicates stay.
			if(!oSink.m_AccountListUpdatedDelegate.Equals(handler)==false)
			{
				this.m_aEventSinkHelpers.RemoveAt(i);
				this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
				// nCount is the size before removal, so the list is now empty only when it was 1;
				// with two sinks, nCount is 2 and the connection point is kept.
				if(nCount <= 1)
				{
				 // Releasing the point and nulling both fields returns the provider to its
				 // starting state, and the next add calls Init.
				 Marshal.ReleaseComObject(this.m_ConnectionPoint);
				 this.m_ConnectionPoint = null;
				 this.m_aEventSinkHelpers = null;
				}
				break;
			}
		}
}
	}
	public void add_NewAccountReceived(IPxAccountServiceEvents_NewAccountReceivedEventHandler handler)
	{
lock(this)
{
		if(null == m_ConnectionPoint )
		{
		  Init();
		}

		IPxAccountServiceEvents_SinkHelper oSink = new IPxAccountServiceEvents_SinkHelper();
		int nCookie;
		this.m_ConnectionPoint.Advise(oSink, out nCookie); 
		oSink.m_dwCookie = nCookie;
		oSink.m_NewAccountReceivedDelegate = handler;
		this.m_aEventSinkHelpers.Add(oSink);
}
	}
	public void remove_NewAccountReceived(IPxAccountServiceEvents_NewAccountReceivedEventHandler handler)
	{
lock(this)
{
		if(null == this.m_aEventSinkHelpers)
		{
		 return;
		}

		int nCount = this.m_aEventSinkHelpers.Count;
		int i;
		for(i = 0; i < nCount; i++)
		{

			IPxAccountServiceEvents_SinkHelper oSink = (IPxAccountServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
			if(null == oSink.m_NewAccountReceivedDelegate)
			{
			 continue;
			}

			if(!oSink.m_NewAccountReceivedDelegate.Equals(handler)==false)
			{
				this.m_aEventSinkHelpers.RemoveAt(i);
				this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
				if(nCount <= 1)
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
	/// <summary>
	/// Follows the same pattern as the other add methods; the sink holds only this event's
	/// delegate, so its other delegate fields stay null.
	/// </summary>
	public void add_NoAccounts(IPxAccountServiceEvents_NoAccountsEventHandler handler)
	{
lock(this)
{
		if(null == m_ConnectionPoint )
		{
		  Init();
		}

		IPxAccountServiceEvents_SinkHelper oSink = new IPxAccountServiceEvents_SinkHelper();
		int nCookie;
		this.m_ConnectionPoint.Advise(oSink, out nCookie); 
		oSink.m_dwCookie = nCookie;
		oSink.m_NoAccountsDelegate = handler;
		this.m_aEventSinkHelpers.Add(oSink);
}
	}
	public void remove_NoAccounts(IPxAccountServiceEvents_NoAccountsEventHandler handler)
	{
lock(this)
{
		if(null == this.m_aEventSinkHelpers)
		{
		 return;
		}

		int nCount = this.m_aEventSinkHelpers.Count;
		int i;
		for(i = 0; i < nCount; i++)
		{

			IPxAccountServiceEvents_SinkHelper oSink = (IPxAccountServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
			if(null == oSink.m_NoAccountsDelegate)
			{
			 continue;
			}

			// Uses the same delegate-equality match as the other remove methods; only the first
			// equal sink is unadvised.
			if(!oSink.m_NoAccountsDelegate.Equals(handler)==false)
			{
				this.m_aEventSinkHelpers.RemoveAt(i);
				this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
				if(nCount <= 1)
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
	public void add_RequestFailed(IPxAccountServiceEvents_RequestFailedEventHandler handler)
	{
lock(this)
{
		if(null == m_ConnectionPoint )
		{
		  Init();
		}

		IPxAccountServiceEvents_SinkHelper oSink = new IPxAccountServiceEvents_SinkHelper();
		int nCookie;
		this.m_ConnectionPoint.Advise(oSink, out nCookie); 
		oSink.m_dwCookie = nCookie;
		oSink.m_RequestFailedDelegate = handler;
		this.m_aEventSinkHelpers.Add(oSink);
}
	}
	public void remove_RequestFailed(IPxAccountServiceEvents_RequestFailedEventHandler handler)
	{
lock(this)
{
		if(null == this.m_aEventSinkHelpers)
		{
		 return;
		}

		int nCount = this.m_aEventSinkHelpers.Count;
		int i;
		for(i = 0; i < nCount; i++)
		{

			IPxAccountServiceEvents_SinkHelper oSink = (IPxAccountServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
			if(null == oSink.m_RequestFailedDelegate)
			{
			 continue;
			}

			if(!oSink.m_RequestFailedDelegate.Equals(handler)==false)
			{
				this.m_aEventSinkHelpers.RemoveAt(i);
				this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
				if(nCount <= 1)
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
	/// <summary>
	/// A sink created here carries only this event's handler, yet it is advised on the shared
	/// connection point like every other sink.
	/// </summary>
	public void add_AccountDisplayColumnNameChanged(IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler handler)
	{
lock(this)
{
		if(null == m_ConnectionPoint )
		{
		  Init();
		}

		IPxAccountServiceEvents_SinkHelper oSink = new IPxAccountServiceEvents_SinkHelper();
		int nCookie;
		this.m_ConnectionPoint.Advise(oSink, out nCookie); 
		oSink.m_dwCookie = nCookie;
		oSink.m_AccountDisplayColumnNameChangedDelegate = handler;
		this.m_aEventSinkHelpers.Add(oSink);
}
	}
	public void remove_AccountDisplayColumnNameChanged(IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler handler)
	{
lock(this)
{
		if(null == this.m_aEventSinkHelpers)
		{
		 return;
		}

		int nCount = this.m_aEventSinkHelpers.Count;
		int i;
		for(i = 0; i < nCount; i++)
		{

			IPxAccountServiceEvents_SinkHelper oSink = (IPxAccountServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
			if(null == oSink.m_AccountDisplayColumnNameChangedDelegate)
			{
			 continue;
			}

			if(!oSink.m_AccountDisplayColumnNameChangedDelegate.Equals(handler)==false)
			{
				this.m_aEventSinkHelpers.RemoveAt(i);
				this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
				if(nCount <= 1)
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
	// Constructor
	public IPxAccountServiceEvents_EventProvider(Object Source)
	{
		// The cast throws InvalidCastException if Source is not a connection-point container; no
		// connection point is looked up until the first add.
		m_ConnectionPointContainer = (IConnectionPointContainer)Source;
	}

  public void Dispose()
  {
    // Runs the type's non-public Finalize method through reflection, then suppresses finalization
    // so the garbage collector does not run it a second time.
    GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
    System.GC.SuppressFinalize(this);
  }

}

/// <summary>
/// MultiLegQuoteServiceEventProvider class.
/// </summary>
internal sealed partial class IPxMultiLegQuoteServiceEvents_EventProvider : IPxMultiLegQuoteServiceEvents_Event, System.IDisposable
{
        // connection point container
	private IConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// Works the same way as the account provider's list: null until the first add and after the
	/// last remove.
	/// </summary>
	private System.Collections.ArrayList m_aEventSinkHelpers;
	private IConnectionPoint m_ConnectionPoint;

	private void Init()
	{
	  IConnectionPoint oPoint = null;
	  // These bytes give this source's event interface identifier; the lookup is otherwise
	  // identical to the account provider's Init.
	  System.Guid guid = new System.Guid(new byte[] {
              (0xfb), (0xa6), (0xa6), (0xf8), 
              (0xb4), (0x4d), (0x7c), (0x4a), 
              (0xbe), (0xdb), (0x51), (0xe3), 
              (0xfc), (0xf4), (0x7), (0x43) });

          this.m_ConnectionPointContainer.FindConnectionPoint( ref guid, out oPoint); 
	  m_ConnectionPoint = (IConnectionPoint)oPoint;
	  m_aEventSinkHelpers = new System.Collections.ArrayList();
	}

	public void add_MultiLegQuoteUpdate(IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler handler)
	{
lock(this)
{
		if(null == m_ConnectionPoint )
		{
		  Init();
		}

		IPxMultiLegQuoteServiceEvents_SinkHelper oSink = new IPxMultiLegQuoteServiceEvents_SinkHelper();
		int nCookie;
		// The cookie returned here is the only way the remove method can later detach this sink.
		this.m_ConnectionPoint.Advise(oSink, out nCookie); 
		oSink.m_dwCookie = nCookie;
		oSink.m_MultiLegQuoteUpdateDelegate = handler;
		this.m_aEventSinkHelpers.Add(oSink);
}
	}
	public void remove_MultiLegQuoteUpdate(IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler handler)
	{
lock(this)
{
		if(null == this.m_aEventSinkHelpers)
		{
		 return;
		}

		int nCount = this.m_aEventSinkHelpers.Count;
		int i;
		for(i = 0; i < nCount; i++)
		{

			IPxMultiLegQuoteServiceEvents_SinkHelper oSink = (IPxMultiLegQuoteServiceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
			if(null == oSink.m_MultiLegQuoteUpdateDelegate)
			{
			 continue;
			}

			// Matches a handler by delegate equality, as the account remove methods do.
			if(!oSink.m_MultiLegQuoteUpdateDelegate.Equals(handler)==false)
			{
				this.m_aEventSinkHelpers.RemoveAt(i);
				this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
				if(nCount <= 1)
				{
				 // Runs only when the removed sink was the sole one, so a later add starts over
				 // with Init.
				 Marshal.ReleaseComObject(this.m_ConnectionPoint);
				 this.m_ConnectionPoint = null;
				 this.m_aEventSinkHelpers = null;
				}
				break;
			}
		}
}
	}
	// Constructor
	public IPxMultiLegQuoteServiceEvents_EventProvider(Object Source)
	{
		// Only stores the container; the cast fails at once if Source does not implement
		// IConnectionPointContainer.
		m_ConnectionPointContainer = (IConnectionPointContainer)Source;
	}

  public void Dispose()
  {
    // Uses the same reflection-based Finalize call as the account provider's Dispose, followed by
    // suppressing finalization.
    GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
    System.GC.SuppressFinalize(this);
  }

}
}
