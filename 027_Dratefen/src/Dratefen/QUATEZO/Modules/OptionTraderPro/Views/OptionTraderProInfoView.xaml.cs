/*
 * Code-behind for the download prompt window. Each instance creates its own
 * OptionTraderProInfoViewModel as DataContext and then loads the XAML-defined content.
 */
using System.Windows;
using System.ComponentModel.Composition;
using System.Windows.Interop;
using Dratefen.QUATEZO.Modules.OptionTraderPro.ViewModels;

namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Views
{
	/// <summary>
	/// Interaction logic for OptionTraderProInfoView.xaml
	/// </summary>
	public partial class OptionTraderProInfoView : Window
	{

        #region Constructors
		public OptionTraderProInfoView()
		{
            
            DataContext = new OptionTraderProInfoViewModel();
			InitializeComponent();
		}
        #endregion
	}
}
