/*
 * Supplies the alert UI as a MEF export under the module's contract name, creating a new view per
 * import bound to the injected AlertsViewModel.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.Alert.Views
{
    using System.ComponentModel.Composition;
    using System.Windows.Controls;

    using Dratefen.QUATEZO.Modules.Legacy.Alert.ViewModels;

    /// <summary>
    /// Interaction logic for AlertView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Legacy.Alert", typeof(UserControl))]
    public partial class AlertView : UserControl
    {
        [ImportingConstructor]
        public AlertView(AlertsViewModel viewModel)
        {
            this.InitializeComponent();
            // Bindings declared in the XAML resolve against this view model.
            this.DataContext = viewModel;
        }
    }
}
