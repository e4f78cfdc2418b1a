/*
 * Backs up or restores the current user's preferences as an archive named after the user with a
 * _prefs.zip suffix. The constructor takes a default folder from a per-user registry value, falls
 * back to the roaming application data folder or a log directory, and appends that file name.
 * OkCommand sends a BackupPreference or RestorePreference request holding only the operation and
 * SelectedPath to BackupRestoreService.Execute. The request's callback shows the reply and sets
 * DialogResult to true on success. OpenCommand lets the user pick another archive, and
 * CancelCommand sets DialogResult to false.
 */
#region Using Directives
using Dratefen.QUATEZO.Modules.Backup.Services;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Microsoft.Win32;
using MvvmFoundation.Wpf;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Input;
using System;
using System.IO;
#endregion

namespace Dratefen.QUATEZO.Modules.Backup.ViewModels
{
    /// <summary>
    /// View model for Preference option
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class BackupPreferenceViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call; later calls skip the cleanup.
        /// </summary>
        private bool disposed = false;
        #region Fields
        /// <summary>
        /// True for backup, false for restore; it picks the request's operation and whether a save
        /// or an open dialog is shown.
        /// </summary>
        private bool _isbackup;
        /// <summary>
        /// Once the constructor ends, this is the full archive path; its directory part seeds the
        /// file dialogs.
        /// </summary>
        private string _selectedPath;
        /// <summary>
        /// Cached user name; if the service answers with an empty name, it is asked again on the
        /// next read.
        /// </summary>
        private string _username;
        /// <summary>
        /// Backs DialogResult; it stays null until Ok succeeds or Cancel runs.
        /// </summary>
        private bool? dialogResult;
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

        /// <summary>
        /// OpenCommand.
        /// </summary>
        public ICommand OpenCommand { get; set; }

        /// <summary>
        /// Username.
        /// </summary>
        private string UserName {
            get {
                if (string.IsNullOrEmpty(_username))
                { 
                    _username = BackupRestoreService.GetCurrentUserInformation().UserName;
                }
                return _username;
            } 
        }

        /// <summary>
        /// User Data file.
        /// </summary>
        private string FileName { get { return string.Format("{0}_prefs.zip", UserName); } }

        /// <summary>
        /// Is Backup.
        /// </summary>
        public bool IsBackup
        {
            get
            {
                return _isbackup;
            }

            set
            {
                _isbackup = value;
                OnPropertyChanged("IsBackup");
            }
        }

        /// <summary>
        /// Selected Path.
        /// </summary>
        public string SelectedPath
        {
            get
            {
                return _selectedPath;
            }
            set
            {
                _selectedPath = value;
                OnPropertyChanged("SelectedPath");
            }
        }

        /// <summary>
        /// BackupRestoreService as a Dependency instance variable
        /// </summary>
        public BackupRestoreService BackupRestoreService { set; get; }
        #endregion

        #region ImportConstructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupPreferenceViewModel"/> class.
        /// </summary>
        /// <param name="service">The service.</param>
        [ImportingConstructor]
        public BackupPreferenceViewModel(BackupRestoreService service)
        {
            // Open receives the command parameter, which is used as the owner window when it is a
            // Window.
            OkCommand = new RelayCommand(ExecuteYesCommand);
            CancelCommand = new RelayCommand(ExecuteNoCommand);
            OpenCommand = new RelayCommand<object>(ExecuteOpenCommand);
            // Must be assigned before the path code below, because FileName reads UserName, which
            // calls the service.
            BackupRestoreService = service;


            // CreateSubKey creates the key if it is missing, and GetValue returns null for an
            // unset value, so a stored non-empty BackupDir wins and anything else falls back.
            RegistryKey backupDirRegkey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Dratefen Investments\\AT-NG\\Configuration");
            var currentDirectory = (string)backupDirRegkey.GetValue("BackupDir");
            if (!string.IsNullOrEmpty(currentDirectory))
            {
                SelectedPath = currentDirectory;
            }
            else
            {
                SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (!DirectoryHelper.HasFullControl(Path.GetDirectoryName(SelectedPath)))
                {
                    SelectedPath = DirectoryHelper.GetAppLogDirectory();
                }
            }
            // Falls back to the log directory when the chosen folder's parent does not exist; this
            // includes a root folder, whose directory name is null.
            if (!Directory.Exists(Path.GetDirectoryName(SelectedPath)))
            {
                SelectedPath = DirectoryHelper.GetAppLogDirectory();
            }
            SelectedPath = SelectedPath + "\\" + FileName;
            IsBackup = true;
        }
        #endregion

        #region Private Methods
        private void ExecuteOpenCommand(object parentControl)
        {
            bool? result;
            FileDialog browseFileDialog;
            // Backup may name a new file, so it uses a save dialog with no existence check or
            // overwrite prompt; restore uses an open dialog that requires an existing file.
            if (IsBackup)
            {
                browseFileDialog = new SaveFileDialog { OverwritePrompt = false };
                browseFileDialog.FileName = FileName;
                browseFileDialog.CheckFileExists = false;
            }
            else
            {
                browseFileDialog = new OpenFileDialog { Multiselect = false };
                browseFileDialog.FileName = FileName;
                // Adds the current archive's folder to the dialog's list of places.
                browseFileDialog.CustomPlaces.Add(new FileDialogCustomPlace(Path.GetDirectoryName(SelectedPath)));
                browseFileDialog.CheckFileExists = true;
            }
            browseFileDialog.AddExtension = true;
            // Starts in the folder of the current path and suggests the user's _prefs.zip name.
            browseFileDialog.InitialDirectory = Path.GetDirectoryName(SelectedPath);
            browseFileDialog.DefaultExt = ".zip";
            browseFileDialog.Filter = "Compressed Data Files (*.zip)|*.zip|All Files (*.*)|*.*||";
            // The dialog is owned by the passed Window when there is one and has no owner
            // otherwise.
            if (parentControl != null && parentControl is Window)
            {
                result = browseFileDialog.ShowDialog(parentControl as Window);
            }
            else
            {
                result = browseFileDialog.ShowDialog();
            }

            // Only a confirmed choice replaces SelectedPath.
            if (result.HasValue && result.Value)
            {
                SelectedPath = browseFileDialog.FileName;
            }
        }

        /// <summary>
        /// Both branches build the same kind of string-reply request and differ only in the
        /// operation and in how a cancellation reply is handled; the request is sent once at the
        /// end.
        /// </summary>
        private void ExecuteYesCommand()
        {
            Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, string> request = null;
            if (IsBackup)
            {
                request = new Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, string>(
                                                new BackupRestoreRequest
                                                {
                                                    BackupRestore = Enum.BackupRestoreOpertion.BackupPreference,
                                                    SelectedPath = SelectedPath
                                                },
                                                (result) =>
                                                {
                                                    // Success is recognised only by this exact text;
                                                    // setting DialogResult to true notifies the view.
                                                    if (result.Result.Equals("The desired operation has been completed successfully.")) 
                                                    { 
                                                        MessageBoxEx.Show(result.Result, "Dratefen Active Trader Pro", 
                                                        MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None); 
                                                        DialogResult = true; 
                                                    }
                                                    else
                                                    { 
                                                        // A cancelled backup shows nothing and leaves
                                                        // DialogResult unchanged.
                                                        if (!result.Result.Equals("Operation Cancelled"))
                                                        { 
                                                            MessageBoxEx.Show(result.Result, "Dratefen Active Trader Pro", 
                                                            MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None); 
                                                        } 
                                                    }
                                                });
            }
            else
            {
                request = new Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, string>(
                                                  new BackupRestoreRequest
                                                  {
                                                      BackupRestore = Enum.BackupRestoreOpertion.RestorePreference,
                                                      SelectedPath = SelectedPath
                                                  },
                                                  (result) =>
                                                  {
                                                      // Restore has no cancellation case: every
                                                      // non-success reply, a cancellation text included,
                                                      // is shown as an error.
                                                      if (result.Result.Equals("The desired operation has been completed successfully.")) 
                                                      { 
                                                          MessageBoxEx.Show(result.Result, "Dratefen Active Trader Pro", 
                                                          MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None); 
                                                          DialogResult = true; 
                                                      }
                                                      else 
                                                      { 
                                                          MessageBoxEx.Show(result.Result, "Dratefen Active Trader Pro", 
                                                          MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None); 
                                                      }
                                                  });
            }
            // Both branches assign request, so whichever one ran has its request sent here.
            BackupRestoreService.Execute(request);
        }

        /// <summary>
        /// Cancel sends no request and only sets DialogResult to false.
        /// </summary>
        private void ExecuteNoCommand()
        {
            DialogResult = false;
        }

        #endregion

        /// <summary>
        /// Notifies on every assignment, so each true or false reaches the view.
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }
            set 
            {
                dialogResult = value;
                OnPropertyChanged("DialogResult");
            }
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Property Changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when Property Changed
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases only the service reference, which the Ok command and an uncached UserName need,
        /// so they must not run after Dispose.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if(BackupRestoreService != null)
                    {
                        BackupRestoreService = null;
                    }
                }
            }

            this.disposed = true;
        }
    }
}
