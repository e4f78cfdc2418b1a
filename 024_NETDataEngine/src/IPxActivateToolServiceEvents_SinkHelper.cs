/*
 * Receives events through the IPxActivateToolServiceEvents interface and passes each InvokeHelper
 * call, with its four arguments unchanged, to the delegate in m_InvokeHelperDelegate; while that
 * field is null the event is dropped.
 */
#pragma warning disable 1591
namespace NETDataEngine 
{
  using System.Runtime.InteropServices;

  [TypeLibType(TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IPxActivateToolServiceEvents_SinkHelper : IPxActivateToolServiceEvents
  {
    public IPxActivateToolServiceEvents_InvokeHelperEventHandler m_InvokeHelperDelegate;
    public int m_dwCookie;

    public void InvokeHelper(string a, short b, IPxComDictionary c, bool d)
    {
      if (m_InvokeHelperDelegate != null)
      {
        m_InvokeHelperDelegate(a, b, c, d);
      }
    }

    /// <summary>
    /// The constructor is internal, so only code in this assembly can create the sink.
    /// </summary>
    internal IPxActivateToolServiceEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_InvokeHelperDelegate = null;
    }
  }
}
