/*
 * Exports a WPF user control under a named contract, non-shared so each import creates a fresh
 * view; MEF supplies the view model, which becomes the data context for its XAML bindings.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using Dratefen.QUATEZO.Modules.Legacy.MarginRequirement.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.MarginRequirement.Views
{
    [Export("Dratefen.QUATEZO.Modules.Legacy.MarginRequirement",typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MarginRequirementView : UserControl
    {
        /// <summary>
        /// MEF calls this constructor and resolves the view model from its container.
        /// </summary>
        [ImportingConstructor]
        public MarginRequirementView(MarginRequirementViewModel viewModel)
        {
            // Loads the XAML-defined content.
            InitializeComponent();

            // Bindings inside the loaded XAML then resolve against this view model.
            this.DataContext = viewModel;
        }
    }
}
