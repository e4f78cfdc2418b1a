/*
 * Receives WatchlistUpdate events from COM and passes the string and WLActionIndicator to
 * m_WatchlistUpdateDelegate when it is set; otherwise the call does nothing.
 */
#pragma warning disable 1591
namespace NETDataEngine 
{
  using System.Runtime.InteropServices;

  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class IPxWatchlistServiceEvents_SinkHelper : IPxWatchlistServiceEvents
  {
    public IPxWatchlistServiceEvents_WatchlistUpdateEventHandler m_WatchlistUpdateDelegate;
    public int m_dwCookie;

    public void WatchlistUpdate(string a, WLActionIndicator b)
    {
      if (m_WatchlistUpdateDelegate != null)
      {
        m_WatchlistUpdateDelegate(a, b);
      }
    }

    /// <summary>
    /// The constructor is internal, and it leaves the cookie at zero and no handler set.
    /// </summary>
    internal IPxWatchlistServiceEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_WatchlistUpdateDelegate = null;
    }
  }
}
