/*
 * Confirms and carries out deletion of the logged-in user. The constructor reads the user name
 * from the session and sets HasPassword by whether that user validates with an empty password. On
 * OK, a correct password sends a DeleteCurrentUser request to the user-auth service. On success
 * the callback blanks the session user name, moves the session through the closing states, runs
 * the shutdown sequence, deletes the user's database and its .bck copy, and shuts the application
 * down. A declined shutdown restores the session and closes the dialog; a wrong password clears
 * Password.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Login.BusinessObjects;
using Dratefen.QUATEZO.Modules.Login.Enum;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Login.Properties;
using Dratefen.QUATEZO.Modules.Login.Services;

using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Sequence;
using Tellevex.Kali.Common.Service;

using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
    /// <summary>
    /// Non-shared MEF export. The container supplies the constructor arguments and sets the three
    /// Import-marked properties after construction.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeleteUserViewModel : ObservableObject, IDisposable
    {
        private bool _disposed;
        private bool _hasPassword;
        private string _password;
        private string _userName;
        private IUserAuthService _userAuthService;
        private ISessionService _sessionService;
        private ILoginService _loginService;
        private IDataEngineService _dataEngineService;
        public ICommand OkCommand { get; set; }
        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// Lazy, so the logger is resolved only when an exception is actually logged.
        /// </summary>
        [Import]
        private Lazy<ILogger> Logger { get; set; }

        /// <summary>
        /// When this is null, OK treats the shutdown as accepted and goes straight to deleting
        /// files.
        /// </summary>
        [Import]
        private IShutdownSequence ShutdownSequence { get; set; }

        [Import]
        private ILayoutService LayoutService { get; set; }

        [ImportingConstructor]
        public DeleteUserViewModel(IUserAuthService userAuthService, ISessionService sessionService, ILoginService loginService, IDataEngineService dataEngineService)
        {
            this.OkCommand = new RelayCommand(this.ExecuteOKCommand);
            this.CancelCommand = new RelayCommand(this.ExecuteCancelCommand);
            this._userAuthService = userAuthService;
            this._sessionService = sessionService;
            this._loginService = loginService;
            this._dataEngineService = dataEngineService;

            // Requires a current user in the session; the name is captured once here and is what
            // OK validates and later restores.
            this._userName = this._sessionService.CurrentUser.UserName;
            // A user who validates with an empty password is treated as having none, so
            // HasPassword is false; any other outcome sets it true.
            if (this._userAuthService.ValidateUser(this._userName, string.Empty))
            {
                HasPassword = false;
            }
            else
            {
                HasPassword = true;
            }
        }

        // Lets the user confirm with the password, deletes the current user with its database and backup file and then shuts QUATEZO down.
        private void ExecuteOKCommand()
        {
            // Any exception thrown within this call is logged and swallowed; the catch does not
            // set DialogResult.
            try
            {
                // validate the current user's password
                if (this._userAuthService.ValidateUser(this._userName, this.Password))
                {
                    // The request carries only the action and the user name. The callback treats
                    // an empty CustomError in the LoginValidation result as success.
                    Request<UserDetailRequest, LoginValidation> request = new Request<UserDetailRequest, LoginValidation>(new UserDetailRequest()
                    {
                        Action = UserAction.DeleteCurrentUser,
                        CurrentUser = new User() { Name = this._sessionService.CurrentUser.UserName }
                    },
                    (res) =>
                    {
                        if (string.IsNullOrEmpty(res.Result.CustomError))
                        {
                            // …locate the user's database and backup file,
                            string datalocation = this._sessionService.CurrentUser.DatabaseLocation;
                            // The paths are captured before anything changes; for example, a
                            // database at users.db gives users.db.bck as the backup.
                            string bckupdatalocation = datalocation + ".bck";
                            // The session user name is blanked before shutdown, and the declined
                            // branch below puts the captured name back.
                            this._sessionService.CurrentUser.UserName = "";

                            // …then shut QUATEZO down without prompting the user to save ANY data.
                            bool shutDownFlag = true;
                            // The state order is ApplicationClosing, then ApplicationShuttingDown
                            // and ApplicationShutDown around the sequence, and ApplicationClosed
                            // only after the file deletes.
                            this._sessionService.SetState(ApplicationState.ApplicationClosing);
                            this._sessionService.ByPassBackupPrompt = true;

                            if (ShutdownSequence != null)
                            {
                                this._sessionService.SetState(ApplicationState.ApplicationShuttingDown);
                                // The sequence's return value decides the rest: false skips
                                // deletion and restores the session, true goes on to delete.
                                shutDownFlag = this.ShutdownSequence.Invoke();
                                this._sessionService.SetState(ApplicationState.ApplicationShutDown);
                            }

                            if (shutDownFlag)
                            {
                                // Forces a collection and waits for pending finalizers, so any
                                // unreferenced objects still holding the files are finalized
                                // before File.Delete runs.
                                System.GC.Collect();
                                System.GC.WaitForPendingFinalizers();
                                System.GC.Collect();

                                try
                                {
                                    // Delete Database
                                    if (File.Exists(datalocation))
                                    {
                                        // Missing files are skipped. A delete that throws is
                                        // logged and shown, and the shutdown still completes.
                                        File.Delete(datalocation);
                                    }

                                    // Delete Backup file
                                    if (File.Exists(bckupdatalocation))
                                    {
                                        File.Delete(bckupdatalocation);
                                    }
                                }
                                catch (Exception exception)
                                {
                                    this.Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
                                    MessageBoxEx.Show("The user's files could not be deleted.", "Delete User Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }

                                // The dialog result is false even after a successful delete, and
                                // the state reaches ApplicationClosed before
                                // Application.Current.Shutdown is called.
                                this._sessionService.SetState(ApplicationState.ApplicationClosed);
                                this.DialogResult = false;
                                Application.Current.Shutdown();
                            }
                            else
                            {
                                // The sequence declined, so the dialog closes and the session's
                                // user name and the backup prompt are restored.
                                this._sessionService.CurrentUser.UserName = this._userName;
                                this.DialogResult = false;
                                this._sessionService.ByPassBackupPrompt = false;
                            }
                        }
                        else
                        {
                            // A non-empty CustomError leaves the session, the files and the dialog
                            // as they were and shows a generic message.
                            MessageBoxEx.Show("Unknown Error.", "Delete User Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    });
                    // Invoke sends the request to the user-auth service, which calls the callback
                    // above with its result.
                    request.Invoke(this._userAuthService);
                }
                else
                {
                    MessageBoxEx.Show("Invalid Password.", "Delete User Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    // Clearing the property notifies the bound field, so the user can retype the
                    // password.
                    this.Password = "";
                }
            }
            catch (Exception exception)
            {
                this.Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
            }
        }

        private void ExecuteCancelCommand()
        {
            this.DialogResult = false;
        }

        // returns HasPassword
        public bool HasPassword
        {
            get { return this._hasPassword; }
            set
            {
                this._hasPassword = value;
                this.RaisePropertyChanged("HasPassword");
            }
        }

        public string Password
        {
            get { return this._password; }
            set
            {
                this._password = value;
                this.RaisePropertyChanged("Password");
            }
        }

        private bool? dialogResult;

        public bool? DialogResult
        {
            get
            {
                return this.dialogResult;
            }
            set
            {
                this.dialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                // References are dropped only on explicit disposal; _disposed is set either way,
                // so later calls skip this block.
                if (disposing)
                {
                    this._userAuthService = null;
                    this._sessionService = null;
                    this._loginService = null;
                }
            }

            this._disposed = true;
        }
    }
}
