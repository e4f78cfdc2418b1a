/*
 * Window that MEF exports as a Window under a module contract name, built around an injected
 * OptionTraderProViewModel, and closes itself when the flow finishes.
 */
using System;
using System.Windows;
using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.OptionTraderPro.ViewModels;

namespace OptionsTraderPro.Views
{
	[Export("Dratefen.QUATEZO.Modules.OptionTraderPro", typeof(Window))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class OptionTraderProProgress : Window
	{
        #region Constructors

	    private readonly OptionTraderProViewModel _viewModel;
	    [ImportingConstructor]
        public OptionTraderProProgress(OptionTraderProViewModel viewModel)
                    {
                        _viewModel = viewModel;
                        DataContext = _viewModel;
                        InitializeComponent();
                        // Closes the window once DialogResult is set to true or false, ignoring
                        // other properties and null values. BeginInvoke queues the check onto this
                        // window's dispatcher, so a change raised on another thread can still
                        // close the window.
                        _viewModel.PropertyChanged += (s, e) => Dispatcher.BeginInvoke((Action) (() =>
		        {
		if (e.PropertyName.Equals("DialogResult"))
		                                    {
		if(viewModel.DialogResult.HasValue)
		                                        {
		Close();
		                                        }
		                                    }
		        }));
                    }
        #endregion
    }  
}
