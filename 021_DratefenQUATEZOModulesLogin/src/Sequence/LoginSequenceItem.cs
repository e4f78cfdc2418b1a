/*
 * Logs the user in as a startup step, either silently or through a login dialog. When the session
 * asks for auto-login, Invoke resets a one-count CountdownEvent, queues WorkerProc and waits.
 * WorkerProc opens the user's database through the login service and submits the user and PIN only
 * if that step succeeds; OnLoginComplete then sets sequenceResult and signals. Otherwise Invoke
 * shows LoginView modally and takes its dialog result. Each auto-login run reaches exactly one
 * Signal, either in the database failure branch or in OnLoginComplete.
 */
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows;
using System.Threading;

using Dratefen.QUATEZO.Modules.Commons;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;

using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Util;

using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Services;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof (IStartupSequenceItem))]
    [ExportMetadata("Order", 2500)]
    public class LoginSequenceItem : IStartupSequenceItem
    {
        #region Constructor
        [ImportingConstructor]
        public LoginSequenceItem(ISessionService sessionService, System.Lazy<ILoginService> loginService, ILogger logger)
        {
            this.logger = logger;
            _sessionService = sessionService;
            _loginService = loginService;
        }
        #endregion

        #region Private Members
        private ILogger logger;
        private bool? sequenceResult;
        private readonly ISessionService _sessionService;
        /// <summary>
        /// Lazy, so the login service is resolved only when WorkerProc first reads Value; the
        /// dialog path does not touch it.
        /// </summary>
        private readonly System.Lazy<ILoginService> _loginService;
        /// <summary>
        /// Static with a count of one; Reset in Invoke restores that count before each auto-login
        /// run.
        /// </summary>
        private static CountdownEvent CountDown = new CountdownEvent(1);
        #endregion

        #region IStartupSequenceItem

        public bool Invoke()
        {
            sequenceResult = false; // login failed by default
            if (_sessionService.AutoLogin == true)
            {
                CountDown.Reset();
                ThreadPool.QueueUserWorkItem(WorkerProc);
                // Blocks until OnLoginComplete or the database failure branch signals, so
                // sequenceResult is read only after one of them has set it.
                CountDown.Wait();
            }
            else
            {
                // Created from its type name. A null result leaves sequenceResult false, so Invoke
                // returns false.
                Window loginView = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Login.Views.LoginView");
                if (loginView != null)
                {
                    // A null dialog result is treated as false in the return below.
                    sequenceResult = loginView.ShowModalTool(new Context());
                    logger.Debug(MethodBase.GetCurrentMethod(), "Login Dialog closed with result : " + sequenceResult);
                }
                else
                {
                    logger.Error(MethodBase.GetCurrentMethod(), "Cannot create Login Dialog ! Terminating startup");
                }
            }
            return sequenceResult == true;
        }
        #endregion

        #region Private Methods
        private void WorkerProc(object state)
        {
            // The user info and database password are read into locals before SetUser(null, null)
            // is called, so both requests below carry the values the session held on entry.
            UserInformation userInfo = _sessionService.CurrentUser;
            string filePassword = _sessionService.DatabasePassword;

            _sessionService.SetUser(null, null);

            var openUserRequest = new Request<UserDB, bool>(new UserDB
            {
                UserInfo = userInfo,
                FilePassword = filePassword
            }, delegate(Response<bool> dataEngineResult)
            {
                // The PIN is read from the session only after the database step succeeds, not when
                // WorkerProc starts.
                if (dataEngineResult.Result == true)
                {
                    var request = new Request<UserLogin, bool>(new UserLogin
                    {
                        UserInfo = userInfo,
                        UserPin = _sessionService.UserPin
                    }, OnLoginComplete);
                    request.Invoke(_loginService.Value);
                }
                else
                {
                    // This branch signals itself because OnLoginComplete is not reached when the
                    // database step fails.
                    MessageBoxEx.Show("Data Engine Initialiation Failed", "Login Status", MessageBoxButton.OK, MessageBoxImage.Error);
                    sequenceResult = false;
                    CountDown.Signal();
                }
            });
            openUserRequest.Invoke(_loginService.Value);
        }

        private void OnLoginComplete(Response<bool> result)
        {
            if (result.Result == true)
            {
                sequenceResult = true;
            }
            else
            {
                sequenceResult = false;
                // A status with no case below shows no message, but the method still signals.
                if (_sessionService != null)
                {
                    switch (_sessionService.UserLoginState)
                    {
                        // IncorrectPinOrDisabled and PinInvalid show the same text.
                        case UserLoginStatus.IncorrectPinOrDisabled:
                            MessageBoxEx.Show("The User Name and PIN combination supplied is incorrect.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;
                        case UserLoginStatus.VersionIncorrect:
                            MessageBoxEx.Show("This version of Active Trader Pro is no longer supported.\nYou must download and install the latest version of Active Trader Pro.\nPlease start a web browser and navigate to: http://www.tradingapp.example/quatezo\nthen click on the Download button and open the installer.\nPlease exit Active Trader Pro before installing.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                        case UserLoginStatus.PinInvalid:
                            MessageBoxEx.Show("The User Name and PIN combination supplied is incorrect.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;
                        case UserLoginStatus.RestrictedAccess:
                            MessageBoxEx.Show("For your protection we have restricted access to your accounts because the\nnumber of errors made in entering your PIN has exceeded our limit.\nYou can clear and re-establish your PIN online or contact a Dratefen Representative\nat 800-555-0100 seven days a week, 24 hours a day.\n\nIf you are an Annuities only customer, please contact an Annuities Representative.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                        case UserLoginStatus.Other:
                            MessageBoxEx.Show("Unable to connect. Please try again later.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                        case UserLoginStatus.CertificateValidationError:
                            MessageBoxEx.Show("Unable to connect. The security certificates on the server to which you are attempting to connect are not valid. Please contact Dratefen Support immediately.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                    }
                }
            }
            // Outside both branches, so success and failure alike release the Wait in Invoke.
            CountDown.Signal();

        }
        #endregion
    }
}
