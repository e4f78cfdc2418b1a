using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.Level2.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.Level2.Views
{
    #region Level2View Class
    /// <summary>
    /// Interaction logic for Level2View.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Legacy.Level2", typeof(UserControl))]
    public partial class Level2View : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="Level2View"/> class.
        /// Used MEF for Dependency injection
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        [System.ComponentModel.Composition.ImportingConstructor]
        public Level2View(Level2ViewModel viewModel)
        {
            // Builds the element tree from the XAML; it runs first so the DataContext set below
            // takes precedence over any the markup sets on this control.
            InitializeComponent();
            // Child elements inherit this DataContext, so bindings in the XAML resolve against the
            // injected view model.
            DataContext = viewModel;
        }
    }
    #endregion
}
