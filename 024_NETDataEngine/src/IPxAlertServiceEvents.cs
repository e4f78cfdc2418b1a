 /*
  * Declares a parameterless delegate type for alert-status updates, excluded from COM visibility.
  */
 namespace NETDataEngine
{

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;


    [ComVisible(false)]
    public delegate void IPxAlertServiceEvents_AlertStatusUpdateEventHandler();
}
