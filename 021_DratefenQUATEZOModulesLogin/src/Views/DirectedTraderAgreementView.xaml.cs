/*
 * Exports the directed trader agreement view to MEF under a string contract as a Window, with a
 * new instance for each request.
 */
using System.ComponentModel.Composition;
using System.Windows;

using Dratefen.QUATEZO.Modules.Login.Support;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views 
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.DirectedTraderAgreementView", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DirectedTraderAgreementView 
    {
        [ImportingConstructor]
        public DirectedTraderAgreementView(DirectedTraderAgreementViewModel viewModel) 
            {
            InitializeComponent();
            // The injected view model becomes the data context after the XAML content is built.
            DataContext = viewModel;
            }
        }
    }
