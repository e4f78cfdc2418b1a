/*
 * Exposes layout handling as a shared MEF part and as a shutdown sequence item, passing each call
 * on to the one LayoutManager built in the constructor. The public layout methods wrap their work
 * in try/catch and log failures through the imported logger instead of throwing. At shutdown,
 * Confirm deactivates the current layout and flushes storage, and its result decides whether
 * shutdown goes on.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Services;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Shell.Services
{
    /// <summary>
    /// The shared creation policy gives every importer the same instance, and so the same layout
    /// list and current layout.
    /// </summary>
    [Export(typeof(ILayoutService))]
    [ExportMetadata("Order", 500)]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [Export(typeof(Tellevex.Kali.Common.Sequence.IShutdownSequenceItem))]
    public class LayoutService : ObservableObject, ILayoutService, Tellevex.Kali.Common.Sequence.IShutdownSequenceItem, IDisposable
    {
        #region Members
        private ILayoutStorageService _storageService;
        private bool disposed = false;
        private LayoutManager _layoutManager;
        #endregion Members

        #region Constructor/Destructor
        [ImportingConstructor]
        public LayoutService(IShell shell, ILayoutStorageService storageService, IWindowConfigService windowConfigService, IViewLocator viewLocator, Context globalContext)
        {
            // Storage is kept here as well as in the manager for the shutdown flush.
            _storageService = storageService;
            _layoutManager = new LayoutManager(shell, storageService, windowConfigService, viewLocator, globalContext);
        }

        #endregion Constructor/Destructor

        #region ILayoutService Members
        /// <summary>
        /// MEF fills this after construction, so it is used only in methods, never in the
        /// constructor.
        /// </summary>
        [Import]
        private Dratefen.QUATEZO.Modules.Commons.Abstractions.ILogger _logger { get; set; }

        /// <summary>
        /// Returns false when the current layout refuses to deactivate, which lets shutdown be held
        /// back. Storage is flushed only when a layout was current, and the cast requires the
        /// storage service to implement ICache.
        /// </summary>
        bool Tellevex.Kali.Common.Sequence.IShutdownSequenceItem.Confirm()
        {
            bool proceed = true;

            if (_storageService != null)
            {
                _logger.Debug(MethodInfo.GetCurrentMethod(), "Closing current layout");
                if (CurrentLayout != null)
                {
                    proceed = CurrentLayout.DeactivateLayout();

                    ((ICache)_storageService).Flush();
                }
            }

            return proceed;
        }

        /// <summary>
        /// Nothing happens at this stage; all shutdown work is in Confirm.
        /// </summary>
        void Tellevex.Kali.Common.Sequence.IShutdownSequenceItem.Invoke()
        {
        }

        [Obsolete]
        public void AddBrowserWindow(IBrowser w, string url)
        {
            throw new NotSupportedException();
        }

        public void AddUIComponent(UserControl View, IControlProperties properties)
        {
            try
            {
                // Without a current layout the view is not added and nothing is logged.
                if (CurrentLayout != null)
                {
                    CurrentLayout.AddUIControl(View, properties);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        public void DeleteUIComponent(UserControl View)
        {
            try
            {
                if (CurrentLayout != null)
                {
                    CurrentLayout.DeleteUIComponent(View);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        public void LoadLayouts()
        {
            try
            {
                _layoutManager.LoadLayouts();
            }
            catch (Exception ex)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        public void SaveLayouts()
        {
            try
            {
                _layoutManager.SaveLayouts();
            }
            catch (Exception ex)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        public void DeleteLayout(string name)
        {
            try
            {
                _layoutManager.DeleteLayout(name);
            }
            catch (Exception ex)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        public void AddLayout(LayoutProperties layout)
        {
            try
            {
                _layoutManager.AddLayout(layout);
            }
            catch (Exception ex)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
            }
        }


        /// <summary>
        /// Reads and writes go straight to the manager, so setting this also resets the global
        /// context.
        /// </summary>
        public ILayout CurrentLayout 
        {
            get { return _layoutManager.CurrentLayout; }
            private set { _layoutManager.CurrentLayout = value; }
        }

        public void ActivateUIComponent(UserControl uc)
        {
            try
            {
                // There is no null check here: with no current layout the call throws, and the
                // catch logs it.
                CurrentLayout.ActivateUIComponent(uc);
            }
            catch (Exception ex)
            {
                _logger.Error(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Returns the manager's own collection, not a copy, so bindings see every change from
        /// loading, adding and deleting.
        /// </summary>
        public ObservableCollection<LayoutProperties> LayoutProperties
        {
            get { return _layoutManager.LayoutPropertiesCollection; }
        }


        #endregion ILayoutService Members

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Disposing the manager deactivates the current layout and clears its list.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {                    
                    _layoutManager.Dispose();
                }
            }
            disposed = true;
        }
        #endregion IDisposable Members
    }
}
