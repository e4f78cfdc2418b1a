/*
 * A WPF user control, exported through MEF under a string contract, that shows the view model
 * injected into its constructor and disposes that view model when it is disposed. Each import gets
 * a new instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.AlertNotification.ViewModels;

namespace Dratefen.QUATEZO.Modules.AlertNotification.Views
{
	[Export("Dratefen.QUATEZO.Modules.AlertNotification", typeof(UserControl))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class AlertNotificationView : UserControl, IDisposable
	{
		[ImportingConstructor]
		public AlertNotificationView(AlertNotificationViewModel viewModel)
		{
			this.InitializeComponent();
			this.ViewModel = viewModel;
			this.DataContext = viewModel;
		}

		private AlertNotificationViewModel ViewModel { get; set; }

		#region IDisposable Members

		public void Dispose()
		{
			// ViewModel is set to null below, so calling Dispose again does nothing.
			if (null != ViewModel)
			{
				this.ViewModel.Dispose();
				this.ViewModel = null;
				this.DataContext = null;
			}
		}

		#endregion
	}
}
