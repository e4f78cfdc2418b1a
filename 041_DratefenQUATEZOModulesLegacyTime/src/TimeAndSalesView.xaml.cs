/*
 * Exports this view to MEF as a UserControl under a contract name, with a new instance for each
 * import, and binds it to the view model injected into its constructor.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

// ReSharper disable InconsistentNaming

namespace Dratefen.QUATEZO.Modules.Legacy.TimeAndSales.Views
{
   /// <summary>
   /// Interaction logic for TimeAndSalesView.xaml
   /// </summary>
   [Export("Dratefen.QUATEZO.Modules.Legacy.TimeAndSales", typeof(UserControl)), PartCreationPolicy(CreationPolicy.NonShared)]
   public partial class TimeAndSalesView
   {
      [ImportingConstructor]
      public TimeAndSalesView(ViewModels.TimeAndSalesViewModel viewModel)
      {
         InitializeComponent();
         // Set after InitializeComponent so the controls loaded from XAML bind against this view
         // model.
         DataContext = viewModel;
      }
   }
}
