/*
 * Wraps a ticker tool window around a HwndToolHost. The host is created only on first activation,
 * from a fixed identifier and the LocalContext. The host and title setters raise change
 * notifications, so a bound view picks up new values. Dispose releases the host at most once.
 * LocalContext has to be assigned before ActivatePane runs, because its value at that moment is
 * passed into the host.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.Ticker.ViewModels
{
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Media;

    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;

    using Tellevex.Kali.Common.Abstractions;

    using MvvmFoundation.Wpf;

    /// <summary>
    /// ViewModel for Ticker View
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TickerViewModel : ObservableObject, IToolWindow
    {
        private const string TickerID = "8A141C57-4C84-4a30-9582-09B57439C9EA:TICKER";
        private bool disposed;
        private Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services.HwndToolHost _contentHost;

        /// <summary>
        /// Initializes a new instance of the <see cref="TickerViewModel"/> class.
        /// </summary>
        public TickerViewModel()
        {
        }

        /// <summary>
        /// Setting this raises a change notification, so a view bound to it sees the host that
        /// ActivatePane creates.
        /// </summary>
        public Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services.HwndToolHost ContentHost
        {
            get
            {
                return this._contentHost;
            }

            set
            {
                this._contentHost = value;
                RaisePropertyChanged("ContentHost");
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless, because only the first call disposes
            // the host.
            if (!disposed)
            {
                if (disposing)
                {
                    if (ContentHost != null)
                    {
                        this.ContentHost.Dispose();
                    }
                }
            }
            disposed = true;
        }

        private string _fullTitle;
        public string FullTitle
        {
            get { return _fullTitle; }
            set
            {
                _fullTitle = value;
                this.RaisePropertyChanged("FullTitle");
            }
        }

        /// <summary>
        /// Unlike the titles, this auto-property raises no change notification, so a binding does
        /// not see later assignments.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Can't create readonly")]
        public ImageSource Icon
        {
            get;
            set;
        }

        private string _shortTitle;
        public string ShortTitle
        {
            get { return _shortTitle; }
            set
            {
                _shortTitle = value;
                RaisePropertyChanged("ShortTitle");
            }
        }

        public void ActivatePane()
        {
            // The host is built only once, and later activations keep the existing instance.
            if (this.ContentHost == null)
            {
                // LocalContext is read only here, so a context assigned after the first activation
                // never reaches the host.
                this.ContentHost = new HwndToolHost(TickerViewModel.TickerID, LocalContext, null);
            }
        }

        public void Deactivate()
        {
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "No need to make it readonly")]
        public Context LocalContext
        {
            get;
            set;
        }

        /// <summary>
        /// Closing the tool is never refused.
        /// </summary>
        public bool CanCloseTool()
        {
            return true;
        }
    }
}
