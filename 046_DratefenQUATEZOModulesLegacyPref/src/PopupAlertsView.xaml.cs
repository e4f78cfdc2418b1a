/*
 * The shell's view locator gets a new pop-up alerts preferences view for each lookup of its
 * contract, with its view model composed in.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Dratefen.QUATEZO.Modules.Legacy.Preferences.Views
{
   /// <summary>
   /// Interaction logic for PopupAlertsView.xaml
   /// </summary>
   [Export("Dratefen.QUATEZO.Modules.Legacy.Preferences.PopupAlerts", typeof(UserControl)), PartCreationPolicy(CreationPolicy.NonShared)]
   public partial class PopupAlertsView
   {
      [ImportingConstructor]
      public PopupAlertsView(ViewModels.PopupAlertsViewModel viewModel)
      {
         InitializeComponent();
         // Bindings in the XAML read this view model.
         DataContext = viewModel;
      }
   }
}
