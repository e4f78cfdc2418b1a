/*
 * Keeps the list of saved layouts and shows one layout at a time in the shell's layout panel. It
 * loads the list from a layout storage service through request objects with callbacks: LoadLayouts
 * asks for names, NamesResponse asks for each layout, and LayoutResponse counts the replies.
 * LayoutResponse shows default entries as they arrive and, once all replies are in, falls back to
 * the last listed entry or a new blank layout. AddLayout is the common path for showing a layout:
 * AddNewLayoutToShell deactivates the current one and builds the new instance, then
 * AddUIComponentsToLayout recreates its stored views and activates it. Setting CurrentLayout also
 * resets the shared global context and seeds it from the layout's stored seed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Services;
using Tellevex.Kali.Common.Util;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Shell.Services
{
    public class LayoutManager : ObservableObject, IDisposable
    {
        #region Constants
        /// <summary>
        /// Format for generated blank layout names; {0} takes the counter chosen in AddEmptyLayout.
        /// </summary>
        private const string QUATEZOBlankLayoutName = "Active Trader Pro - Layout{0}";
        private const string InvalidLayoutNameMsg = "layout name {0} is invalid or layout not found";
        private const string InvalidLayoutNameMsgCaption = "Error on Deleting layout";
        private const string DeleteLayoutMsg = "Are you sure you want to delete layout {0} ?";
        private const string DeleteLayoutConfirmationMsg = "Confirmation to delete layout";
        #endregion Constants

        #region Members
        private bool _disposed;
        private ILayoutStorageService _storageService;
        private IWindowConfigService _windowConfigService;
        /// <summary>
        /// Backing field for CurrentLayout; assign through the property so the global context is
        /// reset and seeded.
        /// </summary>
        private ILayout _currentLayout;
        private IViewLocator _viewLocator;
        private IShell _shell;
        /// <summary>
        /// Shared context that the CurrentLayout setter clears and refills on every layout change.
        /// </summary>
        private Context _globalContext;
        /// <summary>
        /// _totalLayouts is the name count from the last successful names reply and _loadedLayouts
        /// the number of layout replies since LoadLayouts; when they are equal, loading is
        /// finished.
        /// </summary>
        private int _totalLayouts;
        private int _loadedLayouts;
        #endregion Members

        #region Constructor/Destructor
        public LayoutManager(IShell shell, 
                                ILayoutStorageService storageService, 
                                IWindowConfigService windowConfigService, 
                                IViewLocator viewLocator,
                                Context globalContext)
        {
            LayoutPropertiesCollection = new ObservableCollection<LayoutProperties>();
            _shell = shell;
            _storageService = storageService;
            _windowConfigService = windowConfigService;
            _viewLocator = viewLocator;
            _globalContext = globalContext;
            _currentLayout = null;
            _loadedLayouts = 0;
            _totalLayouts = 0;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deactivates the shown layout and empties the list; after the first call _disposed stops
        /// any repeat of this work.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if(_currentLayout != null)
                    {
                        _currentLayout.DeactivateLayout();
                    }

                    LayoutPropertiesCollection.Clear();
                }
            }

            _disposed = true;
        }
        #endregion Constructor/Destructor

        #region IvxLayoutStorage Members
        /// <summary>
        /// Every layout the manager knows, in the order added; its last entry is the fallback when
        /// a load finds no default or the current layout is deleted.
        /// </summary>
        public ObservableCollection<LayoutProperties> LayoutPropertiesCollection { get; private set; }
        /// <summary>
        /// Creates a fresh ILayout from the type name in layoutProperty.Type and gives it
        /// properties. If the list already holds an entry with the same name and type, that stored
        /// entry is copied in and the list is left as it is; otherwise the passed properties are
        /// copied and also added to the list. Returns null when the name or type is empty, and
        /// AddNewLayoutToShell then treats the layout as blank.
        /// </summary>
        private ILayout GetLayout(LayoutProperties layoutProperty)
        {
            ILayout layout = null;


            // check if layout exist first
            LayoutProperties existingLP = FindExistingLayout(layoutProperty);

            if (!string.IsNullOrEmpty(layoutProperty.Name) &&
                !string.IsNullOrEmpty(layoutProperty.Type))
            {
                layout = ClassFactory.CreateInstance<ILayout>(layoutProperty.Type);
            }

            // During loading, LayoutResponse has already listed the entry, so it is found here and
            // copied from itself rather than added twice.
            if (existingLP != null && layout != null)
            {
                // Copy the existing layout property to layout properties of this new layout. 
                existingLP.CopyTo(layout.Properties);
            }
            else if (layout != null)
            {
                // Copy the passed in layout property to layout properties of this new layout.
                layoutProperty.CopyTo(layout.Properties);
                LayoutPropertiesCollection.Add(layoutProperty);
            }

            return layout;
        }

        /// <summary>
        /// Resets the reply counter and the list, and clears the current layout, which also clears
        /// the global context. It then asks storage for the layout names, and NamesResponse handles
        /// the reply.
        /// </summary>
        public void LoadLayouts()
        {
            _loadedLayouts = 0;
            LayoutPropertiesCollection.Clear();
            CurrentLayout = null;

            List<string> namesList = new List<string>();
            Request<IList<string>, bool> request = new Request<IList<string>, bool>(namesList, NamesResponse);
            request.Invoke(_storageService);
        }

        public void NamesResponse(Response<IList<string>, bool> result)
        {
            // if no layout is returned

            if (!result.Result || result.Params.Count == 0)
            {
                // Fallback when storage fails or holds nothing: a blank, non-deletable MDI layout
                // that AddEmptyLayout names and marks as default.
                LayoutProperties lp = new LayoutProperties();
                lp.Type = "Dratefen.QUATEZO.Modules.Shell.Services.MDILayout";
                lp.IsDefault = false;
                lp.IsDeletable = false;
                // add new empty layout
                AddEmptyLayout(lp);
            }
            else
            {

                // Always true here, since a failed reply took the first branch.
                if (result.Result)
                {
                    // Set before any layout request so LayoutResponse can tell when the last reply
                    // arrives. For example, three names give three requests, and the third reply
                    // triggers the fallback check.
                    _totalLayouts = result.Params.Count;
                    foreach (string name in result.Params)
                    {
                        Request<string, LayoutProperties> request = new Request<string, LayoutProperties>(name, LayoutResponse);
                        request.Invoke(_storageService);
                    }
                }
            }
        }

        /// <summary>
        /// Every answer is counted, null ones included. An entry without a Type is counted but never
        /// listed, so it cannot become the fallback.
        /// </summary>
        public void LayoutResponse(Response<LayoutProperties> result)
        {
            // Counted first, so a null reply still moves the load toward completion.
            _loadedLayouts++;
            if (result.Result != null)
            {
                if (!string.IsNullOrEmpty(result.Result.Type))
                {
                    LayoutPropertiesCollection.Add(result.Result);
                }

                // if default then add to the current shell
                if (result.Result.IsDefault)
                {
                    // If several entries are default, each is shown in turn and the later one
                    // replaces the earlier, unless the current layout refuses to deactivate.
                    AddDefaultLayout(result.Result);
                }
            }

            // if no default layout is found on the load then add the last one
            if (_totalLayouts == _loadedLayouts &&
                CurrentLayout == null)
            {
                // Runs on the reply that makes the counts equal, and only if no default was shown.
                // For example, with replies A and B, neither of them default, B, the last listed,
                // is shown.
                if (LayoutPropertiesCollection != null && LayoutPropertiesCollection.Count > 0)
                {
                    LayoutProperties lp = LayoutPropertiesCollection[LayoutPropertiesCollection.Count - 1];
                    AddLayout(lp);
                }
                else
                {
                    // nothing usable was loaded, start with an empty layout
                    LayoutProperties lp = new LayoutProperties();
                    lp.Type = "Dratefen.QUATEZO.Modules.Shell.Services.MDILayout";
                    lp.IsDefault = false;
                    lp.IsDeletable = false;
                    AddEmptyLayout(lp);
                }
            }
        }

        /// <summary>
        /// Sends one save request per listed layout, with no reply handler. The ToList copy keeps
        /// the loop valid if the list changes while the requests run.
        /// </summary>
        public void SaveLayouts()
        {
            if (_storageService != null)
            {
                foreach (LayoutProperties item in LayoutPropertiesCollection.ToList())
                {
                    Request<LayoutProperties, bool> request = new Request<LayoutProperties, bool>(item);
                    request.Invoke(_storageService);
                }
            }
        }

        /// <summary>
        /// Does nothing unless there is a current layout and the user answers Yes. The lookup by
        /// name is an exact, case-sensitive match.
        /// </summary>
        public void DeleteLayout(string name)
        {
            if (CurrentLayout != null &&
                 MessageBoxEx.Show(string.Format(DeleteLayoutMsg, name), DeleteLayoutConfirmationMsg, MessageBoxButton.YesNo) ==
                 MessageBoxResult.Yes)
            {
                LayoutProperties layout = FindExistingLayout(name);
                if (layout != null)
                {
                    // check if it is current layout
                    if (layout.Name.Equals(CurrentLayout.Properties.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Remove it before deactivating, the removal needs the current layout
                        // to determine where to remove it from
                        if (_shell.LayoutPanel.Children.Contains(CurrentLayout.Layout))
                        {
                            RemoveExistingLayout(CurrentLayout.Properties);
                            _shell.LayoutPanel.Children.Remove(CurrentLayout.Layout);
                            CurrentLayout.DeactivateLayout();

                            // check if there is a layout remain in the system if yes select the last one
                            if (LayoutPropertiesCollection.Count > 0)
                            {
                                // A copy of the last remaining entry is passed, so GetLayout finds
                                // the stored entry by name and type and the list does not grow.
                                // The deleted layout is still CurrentLayout, so
                                // AddNewLayoutToShell calls DeactivateLayout on it again, and if
                                // that returns false the replacement is not shown.
                                LayoutProperties lp = new LayoutProperties();
                                LayoutPropertiesCollection[LayoutPropertiesCollection.Count - 1].CopyTo(lp);
                                AddLayout(lp);
                            }
                            else
                            {
                                // nothing left, start with an empty layout
                                LayoutProperties lp = new LayoutProperties();
                                // The blank replacement keeps the deleted layout's type.
                                lp.Type = layout.Type;
                                lp.IsDefault = false;
                                lp.IsDeletable = false;
                                AddEmptyLayout(lp);
                            }
                        }
                    }

                    // If the deleted entry was current, it may already be gone, and Remove then
                    // changes nothing.
                    LayoutPropertiesCollection.Remove(layout);
                    // Storage delete request by name; its reply is ignored.
                    Request<string, bool> request = new Request<string, bool>(
                        name,
                        delegate(Response<bool> response)
                        {

                        });

                    request.Invoke(_storageService);
                }
                else
                {
                    MessageBoxEx.Show(string.Format(InvalidLayoutNameMsg, name), InvalidLayoutNameMsgCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Gives lp a unique generated name and shows it as a default layout. Counting starts one
        /// past the list size and rises until no entry has that name and type. For example, with
        /// two listed entries it tries counter 3, and if an entry of the same type already has that
        /// name, it tries 4.
        /// </summary>
        public void AddEmptyLayout(LayoutProperties lp)
        {

            int i = LayoutPropertiesCollection.Count + 1;
            // The type is set before the loop because the uniqueness check matches on both name
            // and type.
            if (string.IsNullOrWhiteSpace(lp.Type))
            {
                lp.Type = "Dratefen.QUATEZO.Modules.Shell.Services.MDILayout";
            }
            do
            {
                lp.Name = string.Format(QUATEZOBlankLayoutName, i);
                i++;
            } while (FindExistingLayout(lp) != null);

            // Mark this layout as default. Otherwise it will keep setting
            // for every execution.
            lp.IsDefault = true;

            // add new empty default layout
            AddLayout(lp);
        }

        /// <summary>
        /// Returns false, leaving the shell untouched, when the current layout refuses to
        /// deactivate, and also when the layout was opened through AddEmptyLayout.
        /// </summary>
        private bool AddNewLayoutToShell(LayoutProperties layoutProperty)
        {
            // Deactivating first lets the current layout veto the switch. Its updated properties
            // are then copied back into its list entry so they are saved with the list.
            if (CurrentLayout != null)
            {
                if (!CurrentLayout.DeactivateLayout())
                    return false;

                // save to layout properties
                LayoutProperties lp = FindExistingLayout(CurrentLayout.Properties);
                if (lp != null)
                {
                    CurrentLayout.Properties.CopyTo(lp);
                }
            }

            // The panel is cleared even if GetLayout then fails, so the old layout's visual leaves
            // the shell either way.
            _shell.LayoutPanel.Children.Clear();

            ILayout layout = GetLayout(layoutProperty);
            if (layout != null)
            {
                // Assigning through the property resets and seeds the global context before the
                // visual is added.
                CurrentLayout = layout;
                _shell.LayoutPanel.Children.Add(CurrentLayout.Layout);
            }
            else
            {
                // GetLayout gives null for an empty name or type. Naming it through AddEmptyLayout
                // lets the next attempt succeed, and that attempt adds the views itself.
                AddEmptyLayout(layoutProperty);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Views are recreated only when the shell switch succeeded.
        /// </summary>
        public void AddLayout(LayoutProperties lp)
        {
            if (AddNewLayoutToShell(lp))
            {
                AddUIComponentsToLayout(lp);
            }                    
        }

        public ILayout CurrentLayout
        {
            get
            {
                return _currentLayout;
            }

            set
            {
                _currentLayout = value;
                // Cleared on every assignment, null included, so no seed or symbol carries over
                // from the previous layout.
                _globalContext.ClearEx();

                // Copy any stored seed from the layout properties to the global context,
                // so the stored seed values are used by newly opened views/controls
                if (_currentLayout != null &&
                    _currentLayout.Properties != null &&
                    _currentLayout.Properties.Context != null &&
                    _currentLayout.Properties.Context.ContainsKey("LayoutSeed"))
                {
                    // The seed is copied first, and the symbol is set only when the seed string
                    // yields one.
                    _globalContext["LayoutSeed"] = _currentLayout.Properties.Context["LayoutSeed"];

                    // extract the symbol and put it into the global context, if we can
                    string symbol = string.Empty;
                    if (_currentLayout.Properties.Context["LayoutSeed"].ToString().GetSymbolFromSeedString(out symbol))
                    {
                        _globalContext.SetSymbolEx(symbol);
                    }
                }

                Refresh();
            }
        }

        /// <summary>
        /// Move(0, 0) leaves the order unchanged but raises a collection change, so bindings on the
        /// list re-read it after the current layout changes.
        /// </summary>
        private void Refresh()
        {
            if (LayoutPropertiesCollection.Count > 0)
            {
                LayoutPropertiesCollection.Move(0, 0);
            }
        }

        /// <summary>
        /// Removes the first entry that matches both name and type exactly; with no match, nothing
        /// is removed.
        /// </summary>
        private void RemoveExistingLayout(LayoutProperties layoutProperty)
        {
            LayoutProperties item = LayoutPropertiesCollection.Where(e => e.Name.Equals(layoutProperty.Name) && 
                                                                    e.Type.Equals(layoutProperty.Type)).FirstOrDefault();
            LayoutPropertiesCollection.Remove(item);
        }

        /// <summary>
        /// Matches with case-sensitive string equality on name and type and returns the first match
        /// or null.
        /// </summary>
        private LayoutProperties FindExistingLayout(LayoutProperties layoutProperty)
        {

            return LayoutPropertiesCollection.Where(item => item.Name.Equals(layoutProperty.Name) && 
                                                            item.Type.Equals(layoutProperty.Type)).FirstOrDefault();
        }

        /// <summary>
        /// Matches on name only, so it can return an entry of any type.
        /// </summary>
        private LayoutProperties FindExistingLayout(string name)
        {
            return LayoutPropertiesCollection.Where(item => item.Name.Equals(name)).FirstOrDefault();
        }

        private void AddDefaultLayout(LayoutProperties layoutProperty)
        {
            if (layoutProperty != null)
            {
                AddLayout(layoutProperty);
            }
        }

        /// <summary>
        /// Recreates each stored view of the layout through the view locator. Every view gets the
        /// layout's seed and, when present, the shared ComSeedDict. A seed stored as something
        /// other than a string becomes null through the as cast.
        /// </summary>
        private void AddUIComponentsToLayout(LayoutProperties layoutProperty)
        {
            //  now we like to create all the ui components in the layout

            string lSeed = (layoutProperty.Context["LayoutSeed"] != null)
                            ? layoutProperty.Context["LayoutSeed"] as string
                            : string.Empty;

            foreach (WindowPropertyElement control in layoutProperty.Contents)
            {
                control.Context["LayoutSeed"] = lSeed;

                if (layoutProperty.Context["ComSeedDict"] != null)
                {
                    control.Context["ComSeedDict"] = layoutProperty.Context["ComSeedDict"];
                }

                _viewLocator.AddViewEx(
                                    control.Name,
                                    control.Context,
                                    true,
                                    control);
            }

            // Activation happens once, after all views are added, on the CurrentLayout that
            // AddNewLayoutToShell has just set.
            CurrentLayout.ActivateLayout();

        }
        #endregion IvxLayoutStorage Members
    }
}
