using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.Filters.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.Filters.Views
{
    [Export("Dratefen.QUATEZO.Modules.Legacy.Filters", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FiltersView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FiltersView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        [ImportingConstructor]
        public FiltersView(FiltersViewModel viewModel)
        {
            this.InitializeComponent();
            // Child elements inherit this DataContext, so bindings in the XAML resolve against the
            // view model that MEF passed to the constructor.
            this.DataContext = viewModel;
        }
    }
}
