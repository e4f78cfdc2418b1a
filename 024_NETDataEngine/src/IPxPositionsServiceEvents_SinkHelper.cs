/*
 * Receives IPxPositionsServiceEvents callbacks and forwards each one to its own delegate field.
 * Updates and update failures use separate delegates, so a consumer that assigns only the update
 * handler never sees failures. Both fields start null, and a call is dropped while its field is
 * unset.
 */
#pragma warning disable 1591
namespace NETDataEngine 
{
  using System.Runtime.InteropServices;

  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class IPxPositionsServiceEvents_SinkHelper : IPxPositionsServiceEvents
  {
    public IPxPositionsServiceEvents_PositionsTableUpdateEventHandler m_PositionsTableUpdateDelegate;
    public IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler m_PositionsTableUpdateFailedDelegate;
    public int m_dwCookie;

    public void PositionsTableUpdate(string a, string b, string c)
    {
      if (m_PositionsTableUpdateDelegate != null)
      {
        m_PositionsTableUpdateDelegate(a, b, c);
      }
    }

    public void PositionsTableUpdateFailed(int a, string b, string c)
    {
      // The three arguments are forwarded in the same order they arrive.
      if (m_PositionsTableUpdateFailedDelegate != null)
      {
        m_PositionsTableUpdateFailedDelegate(a, b, c);
      }
    }

    internal IPxPositionsServiceEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_PositionsTableUpdateDelegate = null;
      m_PositionsTableUpdateFailedDelegate = null;
    }
  }
}
