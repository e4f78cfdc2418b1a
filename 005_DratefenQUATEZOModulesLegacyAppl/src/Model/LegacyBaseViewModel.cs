using System.Windows.Media;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Tellevex.Kali.Common.Abstractions;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model
{
    /// <summary>
    /// Defines a base view model class containing common methods and properties for all tools hosted in delphi forms
    /// </summary>
    public class LegacyBaseViewModel : ObservableObject, IToolWindow
    {
        #region Fields

        /// <summary>
        /// The id of the tool this view model represents
        /// </summary>
        private string _toolID;

        /// <summary>
        /// The icon of the tool represented by this view model
        /// </summary>
        private ImageSource _icon;

        /// <summary>
        /// The <see cref="HwndToolHost"/> that contains the legacy content
        /// </summary>
        private HwndToolHost _contentHost;

        /// <summary>
        /// The short title displayed in the tabitem header. 
        /// </summary>
        private string _shortTitle;


        /// <summary>
        /// The full title to be displayed on the main window
        /// </summary>
        private string _fullTitle;


        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyBaseViewModel" /> class.
        /// </summary>
        public LegacyBaseViewModel(string toolID, ImageSource icon = null)
        {
            _toolID = toolID;
            _icon = icon;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Implementation for <see cref="IToolWindow"/>, initializes the <see cref="HwndToolHost"/> if it has not been created, or changes the context of the previously created <see cref="HwndToolHost"/>
        /// </summary>
        public virtual void ActivatePane()
        {
            // The first activation creates the host with the current context. Later ones keep the
            // native window and only pass the new context to it.
            if (this.ContentHost == null)
            {
                this.ContentHost = new HwndToolHost(_toolID, this.LocalContext, this);
            }
            else
            {
                this.ContentHost.ChangeSeed(this.LocalContext);
            }
        }

        /// <summary>
        /// Implementation for <see cref="IToolWindow"/>, disposes of <see cref="ContentHost"/>
        /// </summary>
        public void Deactivate()
        {
            // Clearing the reference after disposing means the next ActivatePane builds a fresh
            // host instead of reseeding a disposed one.
            if (this.ContentHost != null)
            {
                this.ContentHost.Dispose();
                // Setting through the property raises ContentHost change notification, so bound
                // views drop the disposed host.
                this.ContentHost = null;
            }
        }

        /// <summary>
        /// Gets or sets the context passed to the <see cref="HwndToolHost"/> when the pane is activated.
        /// </summary>
        public Context LocalContext { get; set; }

        /// <summary>
        /// Implementation for <see cref="IToolWindow"/>  returns whether or not this tool can be closed by checking whether the HwndToolHost has been initialized
        /// </summary>
        /// <returns></returns>
        public bool CanCloseTool()
        {
            // A tool that was never activated, or was already deactivated, has no host to object
            // and may always close.
            bool canClose = true;

            if (this.ContentHost != null)
            {
                // When a host exists, it decides whether the tool can close.
                canClose = this.ContentHost.CanClose();
            }

            return canClose;
        }

        #endregion

        #region Property

        /// <summary>
        /// Gets or sets the full title to be displayed on the main window.
        /// </summary>
        /// <value>
        /// The full title.
        /// </value>
        public string FullTitle
        {
            get
            {
                return _fullTitle;
            }
            set
            {
                _fullTitle = value;
                // The notification name must match the property name, or bound title text will not
                // update.
                RaisePropertyChanged("FullTitle");
            }
        }

        /// <summary>
        /// The icon of the tool represented by this view model
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                RaisePropertyChanged("Icon");

            }
        }

        /// <summary>
        /// Gets or sets the <see cref="HwndToolHost"/> that contains the legacy content
        /// </summary>
        /// <value>
        /// The content host.
        /// </value>
        public HwndToolHost ContentHost
        {
            get
            {
                return _contentHost;
            }
            set
            {
                // Assigning a new host does not dispose the previous one; Deactivate is where a
                // host is disposed.
                _contentHost = value;
                RaisePropertyChanged("ContentHost");
            }
        }

        /// <summary>
        /// The short title to be used in the tab header
        /// </summary>
        public string ShortTitle
        {
            get
            {
                return _shortTitle;
            }
            set
            {
                _shortTitle = value;
                RaisePropertyChanged("ShortTitle");

            }
        }

        #endregion


    }
}
