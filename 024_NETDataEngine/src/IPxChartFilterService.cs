namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The chart and filter service. A chart history request is answered through
    /// IPxChartFilterServiceEvents (ChartDataReceived or ChartRequestFailed). Its IID is not known,
    /// so it is declared without [ComImport] and claims none.
    /// </summary>
    public interface IPxChartFilterService
    {
        void ChartHistoryRequest([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}
