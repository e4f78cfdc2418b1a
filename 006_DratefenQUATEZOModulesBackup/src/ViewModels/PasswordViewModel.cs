#region Using Directives
using Dratefen.QUATEZO.Modules.Backup.Services;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Tellevex.Kali.Common.Abstractions;
using MvvmFoundation.Wpf;
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;
using System.Windows.Media;
#endregion

namespace Dratefen.QUATEZO.Modules.Backup.ViewModels
{
    /// <summary>
    /// View model for PasswordView
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class PasswordViewModel : ObservableObject, IDisposable, IToolWindow, IActivate
    {
        /// <summary>
        /// Used to verify the password against the database. Dispose sets it to null, after which
        /// OK always fails.
        /// </summary>
        private BackupRestoreAuthService AuthService;
        private bool disposed = false;
        #region Fields
        private string _password;
        private string Database;
        #endregion

        #region Properties

        /// <summary>
        /// YesCommand.
        /// </summary>
        public ICommand OkCommand { get; set; }

        /// <summary>
        /// No Command.
        /// </summary>
        public ICommand CancelCommand { get; set; }

        #endregion

        #region ImportConstructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public PasswordViewModel(BackupRestoreAuthService service)
        {
            this.AuthService = service;
            OkCommand = new RelayCommand(ExecuteYesCommand);
            CancelCommand = new RelayCommand(ExecuteNoCommand);
        }
        #endregion

        #region Properties
        /// <summary>
        /// password
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
                this.RaisePropertyChanged("Password");
            }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// This method handles the execution of the Ok Command.
        /// </summary>
        private void ExecuteYesCommand()
        {
            // The database path is read from LocalContext on the first OK and reused on retries.
            // LocalContext must be set before OK runs, since it is read directly.
            if (string.IsNullOrEmpty(this.Database) && this.LocalContext["DataBase"] != null && !string.IsNullOrEmpty(this.LocalContext["DataBase"] as string))
            {
                this.Database = this.LocalContext["DataBase"] as string;
            }

            // The password counts as correct only if the database opens with it; a null service
            // counts as failure. On failure the field is cleared and the window stays open for
            // another try.
            if (this.AuthService != null && this.AuthService.IsDbConnect(this.Database, this.Password))
            {
                // Writing into the caller's context is how the password is handed back. It is
                // written only after a successful check.
                LocalContext["Password"] = Password;
                this.DialogResult = true;
            }
            else
            {
                this.Password = "";
            }
        }

        /// <summary>
        /// This method handles the execution of the Cancel Command.
        /// </summary>
        private void ExecuteNoCommand()
        {
            // Cancel leaves the context's "Password" untouched, so the caller still sees the value
            // it put there.
            this.Password = "";
            this.DialogResult = false;
        }
        #endregion

        private bool? dialogResult;
        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// <param name="disposing"></param>
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Set references to null.
                    this.AuthService = null;
                }
            }
            // Note disposing has been done.
            disposed = true;
        }

        #region IToolWindow members

        /// <summary>
        /// The tool cannot be closed
        /// </summary>
        /// <returns>
        /// True if the tool is closeable
        /// </returns>
        public bool CanCloseTool()
        {
            // Always reports not closeable; the window ends through DialogResult, set by OK or
            // Cancel.
            return false;
        }

        /// <summary>
        /// Gets or sets the full title of the tool
        /// </summary>
        public string FullTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Icon of the tool
        /// </summary>
        public ImageSource Icon
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the short title of the tool
        /// </summary>
        public string ShortTitle
        {
            get;
            set;
        }

        #endregion

        #region IActivate Members
        /// <summary>
        /// Call when the view model is activated
        /// </summary>
        public void ActivatePane()
        {
        }

        /// <summary>
        /// Called when the view model If Deactivated.
        /// </summary>
        public void Deactivate()
        { }
        #endregion

        /// <summary>
        /// Shared with the code that opens the tool: it supplies "DataBase" and reads "Password"
        /// back after the dialog closes.
        /// </summary>
        public Context LocalContext { get; set; }
    }
}
