/*
 * The shell's view locator gets a new stocks and options trade view for each lookup of its
 * contract, with its view model composed in.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Dratefen.QUATEZO.Modules.Legacy.Trade.Views
{
   /// <summary>
   /// Interaction logic for StocksAndOptionsView.xaml
   /// </summary>
   [Export("Dratefen.QUATEZO.Modules.Legacy.Trade.StocksAndOptions", typeof(UserControl)), PartCreationPolicy(CreationPolicy.NonShared)]
   public partial class StocksAndOptionsView
   {
      [ImportingConstructor]
      public StocksAndOptionsView(ViewModels.StocksAndOptionsViewModel viewModel)
      {
         InitializeComponent();
         // Bindings read this view model.
         DataContext = viewModel;
      }
   }
}
