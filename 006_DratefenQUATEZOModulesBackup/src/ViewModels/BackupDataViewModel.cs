/*
 * Backs up the current user's data to a zip archive or restores one, and passes along how often
 * the user wants a backup reminder. The constructor picks a default folder from a per-user
 * registry value, falling back to the roaming application data folder or a log directory, then
 * appends the user's name and .zip. OkCommand packs SelectedPath, the profile choice and the
 * reminder setting into a BackupRestoreRequest for BackupRestoreService.Execute, whose callback
 * shows the text reply and sets DialogResult to true on success. A restore into another profile
 * first sends a probe request, asks for a database password in a separate window if the reply
 * calls for one, and only then sends the restore through ExecuteOperation.
 */
#region Using Directives
using Dratefen.QUATEZO.Modules.Backup.Enum;
using Dratefen.QUATEZO.Modules.Backup.Services;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Util;
using Microsoft.Win32;
using MvvmFoundation.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Input;
#endregion

namespace Dratefen.QUATEZO.Modules.Backup.ViewModels
{
    /// <summary>
    /// Exported to MEF as a non-shared part, so each import gets its own instance with its own
    /// path, choices and DialogResult.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class BackupDataViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so the cleanup body runs once.
        /// </summary>
        private bool disposed = false;
        #region Fields
        /// <summary>
        /// True selects backup, false restore; it decides which request ExecuteYesCommand sends and
        /// whether ExecuteOpenCommand shows a save or an open dialog.
        /// </summary>
        private bool _isbackup;
        /// <summary>
        /// When true, a restore goes straight to ExecuteOperation with no password; when false, it
        /// first probes the archive and may ask for a password, and NewProfileName goes with the
        /// restore.
        /// </summary>
        private bool _isCurrentUserProfile;
        /// <summary>
        /// Display texts for the reminder schedule; they must match the strings in SetBackupOption
        /// and GetBackupOption character for character, including the typographic apostrophe.
        /// </summary>
        private List<string> _backupOption;
        /// <summary>
        /// Once the constructor finishes, this is the full path of the archive file, not a folder;
        /// the file dialogs take its directory part as their starting folder.
        /// </summary>
        private string _selectedPath;
        private string _newProfileName;
        private string _selectedOption;
        /// <summary>
        /// Cache for UserName, so the service is asked only until it returns a non-empty name.
        /// </summary>
        private string _username;
        #endregion

        #region Properties
        /// <summary>
        /// Set by the constructor and cleared by Dispose, so the Ok command and an uncached
        /// UserName must run before Dispose.
        /// </summary>
        private BackupRestoreService BackupRestoreService;
        /// <summary>
        /// YesCommand.
        /// </summary>
        public ICommand OkCommand { get; set; }

        /// <summary>
        /// No Command.
        /// </summary>
        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// Open command.
        /// </summary>
        public ICommand OpenCommand { get; set; }

        #endregion

        #region ImportConstructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupDataViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public BackupDataViewModel(BackupRestoreService service)
        {
            // Ok and Cancel take no argument; Open takes the command parameter, which
            // ExecuteOpenCommand uses as the owner window when it is a Window.
            OkCommand = new RelayCommand(ExecuteYesCommand);
            CancelCommand = new RelayCommand(ExecuteNoCommand);
            OpenCommand = new RelayCommand<object>(ExecuteOpenCommand);
            BackupRestoreService = service;
            // CreateSubKey opens the key and creates it if it is absent. GetValue returns null
            // when BackupDir is not set, and the string cast passes that null on to the check
            // below.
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

            // Checks the parent of the chosen folder, not the folder itself: a stored D:\Backups
            // is kept when D:\ exists. For a root such as D:\, GetDirectoryName returns null,
            // Directory.Exists returns false, and the log directory is used.
            if (!Directory.Exists(Path.GetDirectoryName(SelectedPath)))
            {
                SelectedPath = DirectoryHelper.GetAppLogDirectory();
            }

            IsBackup = true;
            IsCurrentUserProfile = true;
            BackupOption = new List<string>() { "Don’t prompt me", "One day", "One week", "One month" };
            // Loads the saved reminder schedule from the user's information; an integer that
            // matches no enum member shows as Don’t prompt me.
            SetBackupOption(BackupRestoreService.GetCurrentUserInformation().BackupSchedule);
            SelectedPath = SelectedPath + "\\" + UserName + ".zip";
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Username.
        /// </summary>
        private string UserName
        {
            get
            {
                // A null or empty name is not cached, so the service is asked again on the next
                // read.
                if (string.IsNullOrEmpty(_username))
                {
                    _username = BackupRestoreService.GetCurrentUserInformation().UserName;
                }

                return _username;
            }
        }

        /// <summary>
        /// Is Backup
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
        /// Backup Options
        /// </summary>
        public List<string> BackupOption
        {
            get
            {
                return _backupOption;
            }
            set
            {
                _backupOption = value;
                OnPropertyChanged("BackupOption");
            }
        }

        /// <summary>
        /// Is Current user profile
        /// </summary>
        public bool IsCurrentUserProfile
        {
            get
            {
                return _isCurrentUserProfile;
            }

            set
            {
                _isCurrentUserProfile = value;
                OnPropertyChanged("IsCurrentUserProfile");
            }
        }

        /// <summary>
        /// NewProfileName
        /// </summary>
        public string NewProfileName
        {
            get
            {
                return _newProfileName;
            }

            set
            {
                _newProfileName = value;
                OnPropertyChanged("NewProfileName");
            }
        }

        /// <summary>
        /// Selected Path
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

        public string SelectedOption
        {
            get
            {
                return _selectedOption;
            }
            set
            {
                // Raises PropertyChanged only on a real change, while the other setters raise it
                // on every assignment.
                if (value != _selectedOption)
                {
                    _selectedOption = value;
                    this.OnPropertyChanged("SelectedOption");
                }
            }
        }

        /// <summary>
        /// Set the backup options
        /// </summary>
        /// <param name="option"></param>
        private void SetBackupOption(int option)
        {
            // Maps the stored integer schedule to its display text; any value outside the four
            // enum members falls to the default and shows Don’t prompt me.
            switch (option)
            {
                case (int)BackupRemindMeOption.DONTPROMPTME:
                    SelectedOption = "Don’t prompt me";
                    break;
                case (int)BackupRemindMeOption.ONEDAY:
                    SelectedOption = "One day";
                    break;
                case (int)BackupRemindMeOption.ONEWEEK:
                    SelectedOption = "One week";
                    break;
                case (int)BackupRemindMeOption.ONEMONTH:
                    SelectedOption = "One month";
                    break;
                default:
                    SelectedOption = "Don’t prompt me";
                    break;
            }
        }

        /// <summary>
        /// Gets the backup option
        /// </summary>
        /// <returns></returns>
        private string GetBackupOption()
        {
            // Reverses SetBackupOption: the result is the enum member's integer as text, so One
            // week gives ((int)ONEWEEK).ToString(). A SelectedOption outside the four texts leaves
            // this initial value in place.
            string backupOption = Enum.BackupRemindMeOption.DONTPROMPTME.ToString();
            switch (SelectedOption)
            {
                case "Don’t prompt me":
                    backupOption = ((int)Enum.BackupRemindMeOption.DONTPROMPTME).ToString();
                    break;
                case "One day":
                    backupOption = ((int)Enum.BackupRemindMeOption.ONEDAY).ToString();
                    break;
                case "One week":
                    backupOption = ((int)Enum.BackupRemindMeOption.ONEWEEK).ToString();
                    break;
                case "One month":
                    backupOption = ((int)Enum.BackupRemindMeOption.ONEMONTH).ToString();
                    break;
            }

            return backupOption;            
        }

        /// <summary>
        /// Executes the Ok command.
        /// </summary>
        private void ExecuteYesCommand()
        {
            // Backup and restore replies carry a message string; the probe for another profile
            // replies with a BackupRestoreResponse that describes the archive's database.
            Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, string> request = null;
            Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, BackupRestoreResponse> backupDataRequest = null;

            if (IsBackup)
            {
                request = new Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, string>(
                                                new BackupRestoreRequest
                                                        {
                                                            BackupRestore = Enum.BackupRestoreOpertion.BackupData,
                                                            SelectedPath = SelectedPath,
                                                            IsCurrentUserProfile = IsCurrentUserProfile,
                                                            BackupOption = GetBackupOption()
                                                        },
                                               (result) =>
                                               {
                                                   // Success is recognised only by this exact message
                                                   // text; any other reply counts as a failure.
                                                   if (result.Result.Equals("The desired operation has been completed successfully."))
                                                   {
                                                       MessageBoxEx.Show(result.Result, "Dratefen Active Trader Pro", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
                                                       // Setting DialogResult to true raises
                                                       // PropertyChanged, which is how the view learns of
                                                       // success; on failure DialogResult is left
                                                       // unchanged.
                                                       DialogResult = true;
                                                   }
                                                   else
                                                   {
                                                       // A cancelled backup shows no message and leaves
                                                       // DialogResult unchanged.
                                                       if (!result.Result.Equals("Operation Cancelled"))
                                                       {
                                                           MessageBoxEx.Show(result.Result, "Dratefen Active Trader Pro", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None);
                                                       }
                                                   }
                                               });
                BackupRestoreService.Execute(request);
            }
            else
            {
                // A restore into the current profile skips the password step and goes straight to
                // the restore request.
                if (IsCurrentUserProfile)
                {
                    ExecuteOperation(string.Empty);
                }
                else
                { 
                    // The probe carries only the operation and the path; its reply tells whether
                    // the archive's database has a password and names the database file.
                    backupDataRequest = new Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, BackupRestoreResponse>(
                                new BackupRestoreRequest
                                {
                                    BackupRestore = Enum.BackupRestoreOpertion.RestoreData,
                                    SelectedPath = SelectedPath,
                                },
                                (result) =>
                                {
                                    string password = string.Empty;
                                    // A password is asked for only when the reply says one exists
                                    // and names a database file; otherwise the restore runs with
                                    // an empty password.
                                    if (!result.Result.PasswordNotExists && !string.IsNullOrEmpty(result.Result.DataBaseFile))
                                    {
                                        Window passwordwindow;
                                        // The window is created by type name and exchanges data
                                        // through a Context. The password view model checks the
                                        // entry against the database named under DataBase and
                                        // writes Password back only when that check passes.
                                        passwordwindow = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Backup.Views.PasswordView");
                                        Context context = new Context();
                                        context["DataBase"] = result.Result.DataBaseFile;
                                        context["Password"] = string.Empty;
                                        bool? dialogResult = passwordwindow.ShowModalTool(context);

                                        // A null or false result, as from Cancel, shows a failure
                                        // message and returns without sending a restore request.
                                        if (dialogResult.HasValue && dialogResult.Value)
                                        {
                                            password = context["Password"] as string;
                                        }
                                        else 
                                        {
                                            MessageBoxEx.Show("The desired operation has failed.", "Dratefen Active Trader Pro", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
                                            return;
                                        }
                                    }
                                    // Reached with the entered password, or with an empty one when
                                    // no prompt was needed.
                                    ExecuteOperation(password);
                                });
                    BackupRestoreService.Execute(backupDataRequest);
                }
            }
        }

        /// <summary>
        /// Execite the operation
        /// </summary>
        /// <param name="Password">password for Encrypted database</param>
        private void ExecuteOperation(string Password) 
        {
            // Sends the actual restore with every field the service may need; both the
            // current-profile path and the probe callback use it. Here every non-success reply,
            // including a cancellation message, is shown as an error.
            Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, string> request = new Tellevex.Kali.Common.Abstractions.Request<BackupRestoreRequest, string>(
                                                                                                                new BackupRestoreRequest
                                                                                                                {
                                                                                                                    BackupRestore = Enum.BackupRestoreOpertion.RestoreData,
                                                                                                                    SelectedPath = SelectedPath,
                                                                                                                    IsCurrentUserProfile = IsCurrentUserProfile,
                                                                                                                    NewProfileName = NewProfileName,
                                                                                                                    Password = Password
                                                                                                                },
                                                                                                                (results) =>
                                                                                                                {
                                                                                                                    if (results.Result.Equals("The desired operation has been completed successfully."))
                                                                                                                    {
                                                                                                                        MessageBoxEx.Show(results.Result, "Dratefen Active Trader Pro", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
                                                                                                                        DialogResult = true;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        MessageBoxEx.Show(results.Result, "Dratefen Active Trader Pro", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.None);
                                                                                                                    }
                                                                                                                });
            BackupRestoreService.Execute(request);
        }
        /// <summary>
        /// Executes the Open command.
        /// </summary>
        private void ExecuteOpenCommand(object parentControl)
        {
            bool? result;
            FileDialog browseFileDialog;
            // Backup needs a target that may not exist yet, so it uses a save dialog; restore
            // needs an existing archive, so it uses an open dialog with CheckFileExists.
            if (IsBackup)
            {
                // OverwritePrompt is off, so choosing an existing archive raises no overwrite
                // question in the dialog.
                browseFileDialog = new SaveFileDialog { OverwritePrompt = false };
                browseFileDialog.FileName = UserName + ".zip";
            }
            else
            {
                browseFileDialog = new OpenFileDialog { Multiselect = false };
                // Adds the current archive's folder to the dialog's list of places.
                browseFileDialog.CustomPlaces.Add(new FileDialogCustomPlace(Path.GetDirectoryName(SelectedPath)));
                browseFileDialog.FileName = UserName + ".zip";
                browseFileDialog.CheckFileExists = true;

            }
            browseFileDialog.AddExtension = true;
            // Both dialogs start in the folder of the current SelectedPath and suggest the user's
            // .zip name.
            browseFileDialog.InitialDirectory = Path.GetDirectoryName(SelectedPath);
            browseFileDialog.DefaultExt = ".zip";
            // The zip filter comes first, so it is the one selected at the start.
            browseFileDialog.Filter = "Compressed Data Files (*.zip)|*.zip|All Files (*.*)|*.*||";
            
            // An owner Window makes the dialog modal to it; a null or non-Window parameter opens
            // it without an owner.
            if (parentControl != null && parentControl is Window)
            {
                result = browseFileDialog.ShowDialog(parentControl as Window);
            }
            else
            {
                result = browseFileDialog.ShowDialog();
            }

            // A cancelled dialog returns false and leaves SelectedPath as it was.
            if (result.HasValue && result.Value)
            {
                SelectedPath = browseFileDialog.FileName;
            }
        }

        /// <summary>
        /// Cancel only sets DialogResult to false; no request is sent.
        /// </summary>
        private void ExecuteNoCommand()
        {
            DialogResult = false;
        }

        #endregion

        private bool? dialogResult;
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
        /// Releases only the service reference; later calls find disposed set and skip the body.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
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
            disposed = true;
        }
    }
}
