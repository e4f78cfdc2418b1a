/*
 * Acts as a COM event sink for IPxChartFilterServiceEvents, with one public delegate field per
 * event method. Each method checks its own delegate and forwards the arguments unchanged when it
 * is set, so each event is wired or left unwired on its own. All delegates start null, so nothing
 * is forwarded until code in this assembly assigns the fields after construction.
 */
#pragma warning disable 1591
namespace NETDataEngine 
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden hides
  /// the type in type library browsers.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class IPxChartFilterServiceEvents_SinkHelper : IPxChartFilterServiceEvents
  {
    public IPxChartFilterServiceEvents_ChartDataReceivedEventHandler m_ChartDataReceivedDelegate;
    public IPxChartFilterServiceEvents_FilterDataReceivedEventHandler m_FilterDataReceivedDelegate;
    public IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler m_ChartObservationDataUpdatedDelegate;
    public IPxChartFilterServiceEvents_ChartRequestFailedEventHandler m_ChartRequestFailedDelegate;
    public IPxChartFilterServiceEvents_FilterRequestFailedEventHandler m_FilterRequestFailedDelegate;
    /// <summary>
    /// The constructor sets this to zero; nothing else in this class reads or writes it.
    /// </summary>
    public int m_dwCookie;

    public void ChartDataReceived(string a, int b)
    {
      if (m_ChartDataReceivedDelegate != null)
      {
        m_ChartDataReceivedDelegate(a, b);
      }
    }

    public void FilterDataReceived(string a)
    {
      if (m_FilterDataReceivedDelegate != null)
      {
        m_FilterDataReceivedDelegate(a);
      }
    }

    public void ChartObservationDataUpdated(string a, string b)
    {
      if (m_ChartObservationDataUpdatedDelegate != null)
      {
        m_ChartObservationDataUpdatedDelegate(a, b);
      }
    }

    public void ChartRequestFailed(int a, string b, string c, int d)
    {
      // Invoking an unassigned delegate would throw a NullReferenceException, so the failure is
      // silently ignored while no handler is set.
      if (m_ChartRequestFailedDelegate != null)
      {
        m_ChartRequestFailedDelegate(a, b, c, d);
      }
    }

    public void FilterRequestFailed(int a, string b, string c)
    {
      if (m_FilterRequestFailedDelegate != null)
      {
        m_FilterRequestFailedDelegate(a, b, c);
      }
    }

    internal IPxChartFilterServiceEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_ChartDataReceivedDelegate = null;
      m_FilterDataReceivedDelegate = null;
      m_ChartObservationDataUpdatedDelegate = null;
      m_ChartRequestFailedDelegate = null;
      m_FilterRequestFailedDelegate = null;
    }
  }
}
