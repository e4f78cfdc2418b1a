/*
 * A WPF window exported through MEF as a non-shared Window under a string contract, so each import
 * creates a new instance. It binds to the injected view model and closes itself when that view
 * model raises its close event.
 */
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Shell.ViewModels;

namespace Dratefen.QUATEZO.Modules.Shell.Views
{
    /// <summary>
    /// Interaction logic for LayoutInputView.xaml
    /// </summary>
    
    [Export("Dratefen.QUATEZO.Modules.Shell.Views.LayoutInputView", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]

    public partial class LayoutInputView : Window
    {
        private LayoutInputViewModel ViewModel { get; set; }
       
        [ImportingConstructor]
        public LayoutInputView(LayoutInputViewModel vm)
        {
            ViewModel = vm;
            this.DataContext = ViewModel;

            InitializeComponent();

            ViewModel.CloseEvent += OnCloseEvent;
            // Runs after InitializeComponent, which creates layoutNameField.
            this.layoutNameField.Focus();
            
        }


        private void OnCloseEvent(bool result)
        {
            // Unsubscribing first keeps the view model from holding this window; the result flag
            // is ignored.
            ViewModel.CloseEvent -= OnCloseEvent;
            ViewModel = null;
            this.DataContext = null;
            Close();
        }

        

    }
}
