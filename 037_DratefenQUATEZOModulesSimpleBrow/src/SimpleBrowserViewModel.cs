namespace Dratefen.QUATEZO.Modules.SimpleBrowser.ViewModels
{
    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Tellevex.Kali.Common.Abstractions;
    using MvvmFoundation.Wpf;
    using System;
    using System.Windows.Media;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Simple Browser View Model
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class SimpleBrowserViewModel : ObservableObject, IToolWindow, IActivate
    {

        /// <summary>
        /// Disposed
        /// </summary>
        private bool disposed;

        /// <summary>
        /// BrowserURL
        /// </summary>
        private string _browserURL;

        /// <summary>
        /// Local Context
        /// </summary>
        private Context _localContext;

        /// <summary>
        /// Initializes a new instance of the SimpleBrowserViewModel class
        /// </summary>
        public SimpleBrowserViewModel() 
        {
            // Starts as an empty string rather than null, so a bound view has a value before any
            // context is set.
            this._browserURL = string.Empty;
            this._localContext = null;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the BrowserURL
        /// </summary>
        public string BrowserURL
        {
            get
            {
                return this._browserURL;
            }

            set
            {
                this._browserURL = value;
                // The name passed here must match the property name exactly, or bound views never
                // see the change; the same holds for every setter below.
                this.RaisePropertyChanged("BrowserURL");
            }
        }
        #endregion

        #region IToolWindow
        /// <summary>
        /// Icon Image Source
        /// </summary>
        private ImageSource _icon;

        /// <summary>
        /// Short Title
        /// </summary>
        private string _shortTitle;

        /// <summary>
        /// Full Title
        /// </summary>
        private string _fullTitle;

        #endregion

        #region IDisposable

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Disposing</param>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // There are no unmanaged objects
            }

            // The flag is set on every call, so calling Dispose again changes nothing.
            this.disposed = true;
        }
        #endregion

        #region IActivate

        /// <summary>
        /// Activate Pane
        /// </summary>
        public void ActivatePane()
        {
        }

        /// <summary>
        /// Deactivate Pane
        /// </summary>
        public void Deactivate()
        {
        }
        #endregion

        #region ILocalContext
        /// <summary>
        /// Gets or Sets Local Context
        /// </summary>
        public Context LocalContext
        {
            get 
            {
                return this._localContext;
            }

            set 
            {
                this._localContext = value;
                // A null context leaves the previously shown URL in place; it does not clear it.
                if (this._localContext != null)
                {
                    // Assigning through the property instead of the field raises the BrowserURL
                    // change, so a bound view picks up the new page address.
                    this.BrowserURL = this._localContext.Url;
                }
            }
        }
        #endregion
        #region IToolWindow Members

        /// <summary>
        /// Gets or Sets Full Title
        /// Aka the tool tip a user sees when hovering over the tool tab
        /// </summary>
        public string FullTitle 
        {  
            get 
            {
                return this._fullTitle;
            }

            set 
            { 
                // The change is raised on every assignment, even when the value is unchanged.
                this._fullTitle = value;
                this.RaisePropertyChanged("FullTitle");
            }
        }

        /// <summary>
        /// Gets or sets ImageSource Icon
        /// Aka the image of the tool tab
        /// </summary>
        public ImageSource Icon 
        { 
            get 
            { 
                return this._icon; 
            } 
            
            set 
            { 
                this._icon = value; 
                this.RaisePropertyChanged("Icon"); 
            }
        }

        /// <summary>
        /// Gets or Sets the Short Title
        /// Aka the short name of the tool tab
        /// </summary>
        public string ShortTitle 
        { 
            get 
            {  
                return this._shortTitle; 
            } 
            
            set 
            { 
                this._shortTitle = value; 
                this.RaisePropertyChanged("ShortTitle"); 
            }
        }

        /// <summary>
        /// Can Close Tool
        /// </summary>
        /// <returns>True if tool can close, otherwise false</returns>
        public bool CanCloseTool()
        {
            // The pane never refuses to close, whatever its state.
            return true;
        }
        #endregion
    }
}
