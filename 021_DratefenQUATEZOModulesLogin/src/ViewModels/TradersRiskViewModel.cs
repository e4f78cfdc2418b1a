/*
 * Shows a risk agreement read from a text file and sets DialogResult to true when OK is pressed.
 * The constructor builds the file path from the application's system directory and sends it to the
 * read-file service. That request's callback puts any non-empty returned text into
 * TradersRiskAgreement. OK is the only command, so the dialog offers no cancel path.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Input;

using Dratefen.QUATEZO.Modules.Login.Services;

using Tellevex.Kali.Common.Abstractions;

using MvvmFoundation.Wpf;


namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
    /// <summary>
    /// TradersRiskViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TradersRiskViewModel : IDisposable, INotifyPropertyChanged
    {
        private bool disposed;

        /// <summary>
        /// Injected through the constructor and used once, to read the agreement file.
        /// </summary>
        private ReadFileService readFileService;


        /// <summary>
        /// OkCommand
        /// </summary>
        public ICommand OkCommand { get; set; }

        /// <summary>
        /// Stays null until the read callback delivers non-empty text.
        /// </summary>
        private String _tradersRiskAgreement;
        /// <summary>
        /// Gets/Sets the traders risk agreement text.
        /// </summary>
        public string TradersRiskAgreement
        {
            get
            {
                return _tradersRiskAgreement;
            }
            set
            {
                _tradersRiskAgreement = value;
                OnPropertyChanged("TradersRiskAgreement");
            }
        }

        private bool? dialogResult = null;

        /// <summary>
        /// DialogResult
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

        [ImportingConstructor]
        public TradersRiskViewModel(ReadFileService readFileService)
        {
            this.readFileService = readFileService;
            // The command is created before GetAgreement, so OK works even when no text is ever
            // loaded.
            OkCommand = new RelayCommand(ExecuteOkCommand);

            GetAgreement();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }

            // Repeat calls only set the flag again.
            this.disposed = true;
        }



        /// <summary>
        /// Path example: a system directory of C:\App gives C:\App\TradingRisksAgreement.txt; a
        /// null or empty directory means no request is made and the text stays null.
        /// </summary>
        private void GetAgreement()
        {
            var systemDirectory = LoginHelper.GetAppSystemDirectory();

            var tradingRisksFile = string.Empty;
            if (!string.IsNullOrEmpty(systemDirectory))
            {
                tradingRisksFile = string.Format("{0}\\TradingRisksAgreement.txt", systemDirectory);
            }

            // The format string always adds text, so this test fails only when the directory test
            // above failed.
            if (!string.IsNullOrEmpty(tradingRisksFile))
            {
                var request =
                    new Request<string, string>(tradingRisksFile,
                                                response =>
                                                    {
                                                        // An empty file or a failed read leaves the previous
                                                        // text, which is null at first.
                                                        if (!string.IsNullOrEmpty(response.Result))
                                                        {
                                                            TradersRiskAgreement = response.Result;
                                                        }
                                                    });
                request.Invoke(this.readFileService);
            }
        }


        /// <summary>
        /// execute ok command
        /// </summary>
        private void ExecuteOkCommand()
        {
            // Accepting is the only outcome; whether any text was loaded is not recorded.
            DialogResult = true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
