/*
 * Supplies the quote module's WPF view under a contract name, creating a new instance for each
 * import, with MEF injecting the view model that becomes its DataContext.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.Quote.Views
{
    using System.Windows.Controls;
    using System.ComponentModel.Composition;
    using ViewModels;
    using Dratefen.QUATEZO.Modules.Commons.Abstractions;

    [Export("Dratefen.QUATEZO.Modules.Legacy.Quote", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class QuoteView : UserControl
    {
        [ImportingConstructor]
        public QuoteView(QuoteViewModel viewModel)
        {
            InitializeComponent();
            // Bindings declared in this view's XAML resolve against the injected view model.
            DataContext = viewModel;
        }
    }
}
