#pragma warning disable 1591

namespace Dratefen.QUATEZO.Modules.Legacy.MarginCalculator.Views {
    
    
    /// <summary>
    /// MarginCalculatorView
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.ComponentModel.Composition.PartCreationPolicyAttribute(global::System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [global::System.ComponentModel.Composition.ExportAttribute("Dratefen.QUATEZO.Modules.Legacy.MarginCalculator", typeof(System.Windows.Controls.UserControl))]
    public class MarginCalculatorView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        private bool _contentLoaded;
        
        [global::System.ComponentModel.Composition.ImportingConstructorAttribute()]
        public MarginCalculatorView(Dratefen.QUATEZO.Modules.Legacy.MarginCalculator.ViewModels.MarginCalculatorViewModel viewModel) {
            this.InitializeComponent();
            this.DataContext = viewModel;
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/MarginCalculator;component/views/margincalculatorview.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            _contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
