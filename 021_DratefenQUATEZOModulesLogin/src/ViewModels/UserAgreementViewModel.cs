using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Login.Services;
using Tellevex.Kali.Common.Abstractions;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
    /// <summary>
    /// View model for UserAgreement control
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class UserAgreementViewModel : IDisposable, INotifyPropertyChanged
    {
        #region Private Members

        private string _userAgreement;
        private bool _isStartup;
        private bool disposed;
        private ReadFileService readFileService;
        private bool? dialogResult;

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets or sets the UserAgreement
        /// Data bound to User Agreement box's textbox
        /// </summary>
        public string UserAgreement
        {
            get
            {
                return _userAgreement;
            }

            set
            {
                // Raises the notification even when the value is unchanged.
                _userAgreement = value;
                OnPropertyChanged("UserAgreement");
            }
        }

        /// <summary>
        /// Gets or sets the Visibility
        /// Indicates whether the User Agreement screen is to be displayed at the Application startup.
        /// As on the application startup, there is no need for the Ok button, it will be invisible at the startup.
        /// </summary>
        public bool IsStartup
        {
            get
            {
                return _isStartup;
            }
            
            set
            {
                _isStartup = value;
                OnPropertyChanged("IsStartup");
            }
        }

        /// <summary>
        /// Gets or sets the OkCommand
        /// </summary>
        public ICommand OkCommand { get; set; }  
        /// <summary>
        /// Gets or sets the AgreeCommand 
        /// </summary>
        public ICommand AgreeCommand { get; set; }
        /// <summary>
        /// Gets or sets the DisagreeCommand
        /// </summary>
        public ICommand DisagreeCommand { get; set; }

        /// <summary>
        /// Gets or sets the DialogResult
        /// Indicates whether the user have clicked Agree or Disagree
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return this.dialogResult;
            }
            set
            {
                this.dialogResult = value;
                OnPropertyChanged("DialogResult");
            }
        }

        #endregion
        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UserAgreementViewModel" /> class
        /// </summary>
        /// <param name="readFileService">Reads the Service text file</param>
        /// <param name="sessionservice">SessionService's instance</param>
        [ImportingConstructor]
        public UserAgreementViewModel(ReadFileService readFileService, ISessionService sessionservice)
        {
            this.readFileService = readFileService;
            this.OkCommand = new RelayCommand(this.ExecuteOkCommand);
            this.AgreeCommand = new RelayCommand(this.ExecuteAgreeCommand);
            this.DisagreeCommand = new RelayCommand(this.ExecuteDisagreeCommand);
            // The agreement text is requested during construction, before IsStartup is set.
            // Bindings see UserAgreement change only if the read yields text.
            this.GetAgreement();

            // Startup mode is the default, so a null session service or any other state shows
            // Agree and Disagree rather than Ok.
            this.IsStartup = true;
            if (sessionservice != null)
            {
                // Being in the UserAgreementView state means the agreement was opened later from
                // the running application, where it only needs closing with Ok.
                if (sessionservice.CurrentState == ApplicationState.UserAgreementView)
                {
                    this.IsStartup = false;
                }
                
                sessionservice = null;
            }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Fires events when property changes so the UI gets updated
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IDisposible
        /// <summary>
        /// Implementing IDisposable
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region On Property Changed
        /// <summary>
        /// Invokes the property changed callback
        /// </summary>
        /// <param name="propertyName">Property name of the changed property</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // PropertyChanged is null until something subscribes, and this check avoids invoking a
            // null delegate.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region Dispose
        /// <summary>
        /// Dispose method: Releases all resources
        /// </summary>
        /// <param name="disposing">true if disposing</param>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.readFileService != null)
                    {
                        // Only the reference is dropped. The service itself is not disposed here.
                        this.readFileService = null;
                    }
                }  
            }

            // This is set unconditionally, so calling Dispose again changes nothing.
            this.disposed = true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the AgreeMent
        /// </summary>
        void GetAgreement()
        {            
            string appSystemDirectory = LoginHelper.GetAppSystemDirectory();
            string readFileLocation = string.Empty;
            // With no system directory, no read is attempted and UserAgreement stays null.
            if (!string.IsNullOrEmpty(appSystemDirectory))
            {
                // For a system directory D this gives D\UserAgreement.txt. The separator is always
                // added.
                readFileLocation = string.Format("{0}\\UserAgreement.txt", appSystemDirectory);
            }

            if (!string.IsNullOrEmpty(readFileLocation))
            {
                var request = new Request<string, string>
                    (readFileLocation,
                    (response) =>
                    {
                        // A null or empty result keeps the current text, so a failed or empty read
                        // does not blank the box.
                        if (!string.IsNullOrEmpty(response.Result))
                        {
                            this.UserAgreement = response.Result;
                            this.OnPropertyChanged("UserAgreement");
                        }
                    });

                // The text reaches this view model only through the callback above.
                request.Invoke(this.readFileService);
            }
           
        }
        /// <summary>
        /// Execute command for the Ok button
        /// </summary>
        private void ExecuteOkCommand()
        {            
            // Ok and Agree both give true, so DialogResult alone cannot tell them apart.
            this.DialogResult = true;                              
                                
        }

        /// <summary>
        /// Execute command for the Agree button
        /// </summary>
        private void ExecuteAgreeCommand()
        {   
            this.DialogResult = true;
        }

        /// <summary>
        /// Execute command for the Disagree button
        /// </summary>
        private void ExecuteDisagreeCommand()
        {
            // False means the user disagreed. Null, the initial value, means no button has been
            // pressed yet.
            this.DialogResult = false;
        }

        #endregion
    }
}
