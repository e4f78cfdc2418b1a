/*
 * Holds the tool's installed, in-progress and running flags along with download percent and status
 * text, all as bindable properties. Each setter stores its value and raises PropertyChanged with
 * the property's name, even when the value is unchanged, so bound views and listeners refresh on
 * every assignment. OptionTraderProViewModel branches on IsInstalled, IsInstallInProgress and
 * IsDownloadInProgress, in that order.
 */
using MvvmFoundation.Wpf;

namespace OptionsTraderPro.BusinessObjects
{
    public class OptionsTraderProModel : ObservableObject
    {
        /// <summary>
        /// Starts at zero percent with an empty status, so bindings never see a null status; the
        /// four flags keep their false defaults.
        /// </summary>
        public OptionsTraderProModel()
        {
            DownloadPercent = 0;
            DownloadStatus = string.Empty;
        }

        private int _downloadPercent;
        private string _downloadStatus;
        private bool _isInstalled;
        private bool _isInstallInProgress;
        private bool _isDownloadInProgress;
        private bool _isOTPRunning;

        public bool IsInstalled
        {
            get
            {
                return _isInstalled;
            }
            set
            {
                _isInstalled = value;
                RaisePropertyChanged("IsInstalled");
            }
        }

        public bool IsInstallInProgress
        {
            get
            {
                return _isInstallInProgress;
            }
            set
            {
                _isInstallInProgress = value;
                RaisePropertyChanged("IsInstallInProgress");
            }
        }

        public bool IsDownloadInProgress
        {
            get
            {
                return _isDownloadInProgress;
            }
            set
            {
                _isDownloadInProgress = value;
                RaisePropertyChanged("IsDownloadInProgress");
            }
        }

        /// <summary>
        /// Notifies under the property's own name rather than the backing field's, because
        /// listeners match on that string.
        /// </summary>
        public bool IsOptionsTraderProRunning
        {
            get
            {
                return _isOTPRunning;
            }
            set
            {
                _isOTPRunning = value;
                RaisePropertyChanged("IsOptionsTraderProRunning");
            }
        }
        /// <summary>
        /// No range is enforced; any assigned value is stored and announced as it is.
        /// </summary>
        public int DownloadPercent
        {
            get
            {
                return _downloadPercent;
            }
            set
            {
                _downloadPercent = value;
                RaisePropertyChanged("DownloadPercent");
            }
        }
        /// <summary>
        /// The constructor sets an empty string, but later assignments may still store null.
        /// </summary>
        public string DownloadStatus
        {
            get
            {
                return _downloadStatus;
            }
            set
            {
                _downloadStatus = value;
                RaisePropertyChanged("DownloadStatus");
            }
        }

    }
}
