/*
 * Declares what a host container offers: trace and data engine access, a main frame window handle,
 * activation of tools and dialogs, hooks for a user opening or closing and for database sync, plus
 * process, OTP and token calls. It extends IInitializeService.
 */
using System;
using Interop.SelbeVex;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public interface IAppContainer : IInitializeService
    {
        IPxCTrace Trace { get; }
        IPxTrace FTrace { get; }
        IPxDataEngine DataEngine { get; }
        /// <summary>
        /// Nullable, so having no main frame window is distinct from a handle of zero.
        /// </summary>
        int? MainFrameWnd { get; set; }

        /// <summary>
        /// hwndTool is passed by ref, so an implementation can read the caller's value and
        /// overwrite it.
        /// </summary>
        void ActivateTool(string toolId, Tellevex.Kali.Common.Abstractions.Context context, bool newWindow, HwndToolHost parent, ref int hwndTool);
        void DeactivateTool(System.Runtime.InteropServices.HandleRef hwnd);

        bool CanCloseTool(IntPtr hwnd);

        /// <summary>
        /// hwndDialog is an out parameter, so every implementation must assign it before returning.
        /// </summary>
        void ActivateDialog(int dialogId, Tellevex.Kali.Common.Abstractions.Context context, int parentHwnd, out int hwndDialog);
        void DeactivateDialog(int dialogId);
        void DialogOKClicked(int dialogId);
        void DialogCancelClicked(int dialogId);

        void OnUserOpened(UserInformation user);
        void OnUserClosed();
        void SyncDatabase(UserInformation user, string dbPassword);

        void LaunchOTP();
        void OnBeginProcess();
        string GetSecurityToken();
    }
}
