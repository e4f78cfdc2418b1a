/*
 * Drives an agreement dialog. At construction it reads an HTML agreement file from the
 * application's system directory through ReadFileService, publishes the text through
 * DirectedTraderAgreement, and then sets IsStartup from the session state. Agree and Ok both set
 * DialogResult to true, Disagree sets it to false, and Print opens a print dialog. Each settable
 * property raises PropertyChanged, so a bound view sees the agreement text, the start-up flag and
 * the result.
 */
using System;
using System.ComponentModel . Composition;
using System.Diagnostics . CodeAnalysis;
using System.Windows;
using System.Windows . Controls;
using System.Windows . Input;

using Dratefen . QUATEZO . Modules . Commons . Abstractions;
using Dratefen . QUATEZO . Modules . Login . BusinessObjects;
using Dratefen . QUATEZO . Modules . Login . Services;

using Tellevex . Kali . Common . Abstractions;
using Tellevex . Kali . Common . Service;

using MvvmFoundation . Wpf;

namespace Dratefen . QUATEZO . Modules . Login . ViewModels
{
    /// <summary>
    /// Exported non-shared through MEF, so every import gets a new instance that reads the
    /// agreement file again in its constructor.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Multiple class use is needed for implementing the Prism MVVM pattern.")]
    [Export]
    [PartCreationPolicy(CreationPolicy . NonShared)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Not Required")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Not Required")]
    public class DirectedTraderAgreementViewModel : System . ComponentModel . INotifyPropertyChanged, IDisposable
    {
        private bool disposed;
        /// <summary>
        /// Kept from construction; GetAgreement runs the file read through it.
        /// </summary>
        private ReadFileService readFileService;

        private string directedTraderAgreement;
        private bool _isStartup;

        private bool? dialogResult;

		/// <summary>
		/// AgreeCommand
		/// </summary>
		public ICommand AgreeCommand
        {
            get;
            set;
        }

		/// <summary>
		/// DisagreeCommand
		/// </summary>
		public ICommand DisagreeCommand
        {
            get;
            set;
        }

		/// <summary>
		/// PrintCommand
		/// </summary>
		public ICommand PrintCommand
        {
            get;
            set;
        }

		/// <summary>
		/// OkCommand
		/// </summary>
		public ICommand OkCommand
        {
            get;
            set;
        }

		/// <summary>
		/// Initializes a new instance of the DirectedTraderAgreementViewModel class.
		/// </summary>
		/// <param name="readFileService">The readFileService<see cref="ReadFileService"/></param>
		/// <param name="sessionservice">The sessionService<see cref="ISessionService"/>.</param>
		[ImportingConstructor]
        public DirectedTraderAgreementViewModel(ReadFileService readFileService, ISessionService sessionservice)
        {
            // The service has to be assigned before GetAgreement runs, because that method invokes
            // the read request on it.
            this.readFileService = readFileService;
            this . AgreeCommand = new RelayCommand(this . ExecuteAgreeCommand);
            this . DisagreeCommand = new RelayCommand(this . ExecuteDisAgreeCommand);
            this . PrintCommand = new RelayCommand(this . ExecutePrintCommand);
            this . OkCommand = new RelayCommand(this . ExecuteOkCommand);
            // Called during construction, so the text is requested before any view binds; if the
            // directory is empty no read happens and DirectedTraderAgreement stays null.
            this . GetAgreement();
            // Defaults to true and turns false only once start-up has succeeded. A null session
            // service keeps it true.
            this . IsStartup = true;
            if (sessionservice != null)
            {
                if (sessionservice . CurrentState == ApplicationState . STARTUPSUCEEDED)
                {
                    this . IsStartup = false;
                }

                sessionservice = null;
            }
        }

		/// <summary>
		/// The Dispose
		/// </summary>
		public void Dispose()
        {
            this . Dispose(true);
            // SuppressFinalize tells the runtime not to run a finalizer for this instance after
            // explicit disposal.
            GC . SuppressFinalize(this);
        }

		/// <summary>
		/// The Dispose
		/// </summary>
		/// <param name="disposing">The disposing<see cref="bool"/></param>
		private void Dispose(bool disposing)
        {
            if (!this . disposed)
            {
            }

            this . disposed = true;
        }

        public event System . ComponentModel . PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Null when nobody has subscribed, in which case nothing is raised.
            if (this . PropertyChanged != null)
            {
                this . PropertyChanged(this, new System . ComponentModel . PropertyChangedEventArgs(propertyName));
            }
        }

		/// <summary>
		/// Gets or sets the DirectedTraderAgreement
		/// </summary>
		public string DirectedTraderAgreement
        {
            get
            {
                return this . directedTraderAgreement;
            }

            set
            {
                // Setting the text raises the change, which is how the response from the file read
                // reaches a bound view.
                this . directedTraderAgreement = value;
                this . OnPropertyChanged("DirectedTraderAgreement");
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether IsStartup
		/// </summary>
		public bool IsStartup
        {
            get
            {
                return this . _isStartup;
            }

            set
            {
                this . _isStartup = value;
                this . OnPropertyChanged("IsStartup");
            }
        }

		/// <summary>
		/// The GetAgreement
		/// </summary>
		private void GetAgreement()
        {
            // The path is built only from a non-empty directory; for example, C:\App gives
            // C:\App\DirectedTradingUserAgreement.htm. A null or empty directory leaves the path
            // empty and skips the read.
            var appDirectory = LoginHelper . GetAppSystemDirectory();
            string filepath = string . Empty;
            if (!string . IsNullOrEmpty(appDirectory))
            {
                filepath = string.Format(@"{0}\DirectedTradingUserAgreement.htm", appDirectory);
            }

            if (!string . IsNullOrEmpty(filepath))
            {
                // The callback assigns response.Result through the property setter, so the change
                // notification fires whenever the service delivers the file contents.
                Request<string, string> request = new Request<string, string>(filepath,
               (response) =>
               {
                   DirectedTraderAgreement = response.Result;
               });
                // Invoke hands the request to the read service, which supplies the response passed
                // to the callback.
                request . Invoke(this . readFileService);
            }
        }

		/// <summary>
		/// The ExecuteAgreeCommand
		/// </summary>
		private void ExecuteAgreeCommand()
        {
            // Agree and Ok both publish true; only Disagree publishes false.
            this . DialogResult = true;
        }

		/// <summary>
		/// The ExecuteDisAgreeCommand
		/// </summary>
		private void ExecuteDisAgreeCommand()
        {
            this . DialogResult = false;
        }

		/// <summary>
		/// The ExecutePrintCommand
		/// </summary>
		private void ExecutePrintCommand()
        {
            PrintDialog pd = new PrintDialog();
            pd . ShowDialog();
        }

		/// <summary>
		/// The ExecuteOkCommand
		/// </summary>
		private void ExecuteOkCommand()
        {
            this . DialogResult = true;
        }

		/// <summary>
		/// Gets or sets the DialogResult
		/// </summary>
		public bool? DialogResult
        {
            get
            {
                return this . dialogResult;
            }

            set
            {
                // Null until Agree, Disagree or Ok assigns it; each assignment raises the change.
                this . dialogResult = value;
                this . OnPropertyChanged("DialogResult");
            }
        }
    }
}
