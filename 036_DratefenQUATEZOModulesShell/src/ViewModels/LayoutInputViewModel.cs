namespace Dratefen.QUATEZO.Modules.Shell.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Dratefen.QUATEZO.Modules.Commons.Utilities;
    using Tellevex.Kali.Common.Abstractions;
    using Tellevex.Kali.Common.Service;
    using Tellevex.Kali.Common.Services;
    using MvvmFoundation.Wpf;

    /// <summary>
    /// The layout name dialog. ShellViewModel.CustomizeLayout opens it under a name that is also
    /// its action (context "LayoutCustAction"): RenameLayoutAction renames the current layout,
    /// any other name creates a new empty layout of the chosen type and switches to it.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LayoutInputViewModel : ObservableObject, IToolWindow {
        #region Constants
        /// <summary>
        /// The name that opens the dialog to rename the current layout; the window settings map it
        /// to the dialog's contract, "Dratefen.QUATEZO.Modules.Shell.Views.LayoutInputView", which
        /// itself opens it to create a layout.
        /// </summary>
        public const string RenameLayoutAction = "RENAMELAYOUT";
        private const string DefaultLayoutType = "Dratefen.QUATEZO.Modules.Shell.Services.MDILayout";
        private const string LayoutExistsMsg = "A layout named {0} already exists.";
        #endregion

        #region Private
        private readonly Lazy<ILayoutService> _layoutService;
        private readonly ILayoutStorageService _storageService;
        private Context _localContext;
        private string _fullTitle;
        private string _shortTitle;
        private string _layoutName;
        private string _layoutType;
        private bool _isRename;
        #endregion

        [ImportingConstructor]
        public LayoutInputViewModel(Lazy<ILayoutService> layoutService, ILayoutStorageService storageService) {
            _layoutService = layoutService;
            _storageService = storageService;
            this.OkCommand = new RelayCommand(this.Ok);
            this.CancelCommand = new RelayCommand(() => this.Close(false));
        }

        /// <summary>
        /// Raised with true once the layout is created or renamed, with false on cancel.
        /// </summary>
        public event Action<bool> CloseEvent;

        public ICommand OkCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// The name of the layout shown in the shell.
        /// </summary>
        public string CurrentLayoutName { get; private set; }

        /// <summary>
        /// The new name.
        /// </summary>
        public string LayoutName {
            get {
                return _layoutName;
            }
            set {
                _layoutName = value;
                this.RaisePropertyChanged("LayoutName");
            }
        }

        /// <summary>
        /// The types a new layout can take: those of the listed layouts and the default one.
        /// </summary>
        public List<string> LayoutTypes { get; private set; }

        public string LayoutType {
            get {
                return _layoutType;
            }
            set {
                _layoutType = value;
                this.RaisePropertyChanged("LayoutType");
            }
        }

        #region IToolWindow
        public string FullTitle {
            get {
                return _fullTitle;
            }
            set {
                _fullTitle = value;
                this.RaisePropertyChanged("FullTitle");
            }
        }

        public string ShortTitle {
            get {
                return _shortTitle;
            }
            set {
                _shortTitle = value;
                this.RaisePropertyChanged("ShortTitle");
            }
        }

        public ImageSource Icon {
            get {
                return null;
            }
        }

        public Context LocalContext {
            get {
                return _localContext;
            }
            set {
                _localContext = value;
            }
        }

        public bool CanCloseTool() {
            return true;
        }

        /// <summary>
        /// Reads the action and fills the dialog from the current layout.
        /// </summary>
        public void ActivatePane() {
            ILayout current = _layoutService.Value.CurrentLayout;
            _isRename = _localContext != null && RenameLayoutAction.Equals(_localContext["LayoutCustAction"] as string);
            this.CurrentLayoutName = current != null ? current.Properties.Name : string.Empty;
            this.LayoutTypes = _layoutService.Value.LayoutProperties.Select(lp => lp.Type)
                .Concat(new[] { DefaultLayoutType }).Where(t => !string.IsNullOrEmpty(t)).Distinct().ToList();
            this.LayoutType = (current != null && !string.IsNullOrEmpty(current.Properties.Type)) ? current.Properties.Type : DefaultLayoutType;
            this.LayoutName = _isRename ? this.CurrentLayoutName : string.Empty;
            this.FullTitle = this.ShortTitle = _isRename ? "Rename Layout" : "Create Layout";
            this.RaisePropertyChanged("CurrentLayoutName");
            this.RaisePropertyChanged("LayoutTypes");
        }

        public void Deactivate() {
        }
        #endregion

        /// <summary>
        /// Nothing happens without a name. A name another listed layout holds is refused with a
        /// message and the dialog stays open.
        /// </summary>
        private void Ok() {
            string name = (this.LayoutName ?? string.Empty).Trim();
            if (name.Length == 0) {
                return;
            }
            ObservableCollection<LayoutProperties> layouts = _layoutService.Value.LayoutProperties;
            if (_isRename) {
                ILayout current = _layoutService.Value.CurrentLayout;
                if (current != null && name != this.CurrentLayoutName) {
                    if (layouts.Any(lp => lp.Name == name)) {
                        MessageBoxEx.Show(string.Format(LayoutExistsMsg, name), this.FullTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    // The stored layout is renamed; one never stored keeps the new name when it is saved.
                    new Request<KeyValuePair<string, string>, bool>(new KeyValuePair<string, string>(this.CurrentLayoutName, name)).Invoke(_storageService);
                    foreach (LayoutProperties lp in layouts.Where(lp => lp.Name == this.CurrentLayoutName)) {
                        lp.Name = name;
                    }
                    current.Properties.Name = name;
                }
            }
            else {
                if (layouts.Any(lp => lp.Name == name)) {
                    MessageBoxEx.Show(string.Format(LayoutExistsMsg, name), this.FullTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                LayoutProperties layout = new LayoutProperties();
                layout.Name = name;
                layout.Type = this.LayoutType;
                layout.IsDeletable = true;
                _layoutService.Value.AddLayout(layout);
                // The layout is stored once it is shown; the shell keeps the current one when that
                // refuses to close.
                ILayout current = _layoutService.Value.CurrentLayout;
                if (current != null && current.Properties.Name == name) {
                    current.SaveLayout();
                }
            }
            this.Close(true);
        }

        private void Close(bool result) {
            if (this.CloseEvent != null) {
                this.CloseEvent(result);
            }
        }
    }
}
