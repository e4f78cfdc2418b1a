using System.ComponentModel.Composition;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Commons.BusinessObjects
{
	/// <summary>
	/// The signed-in user's entitlements, as the configuration service loads them after login.
	/// One shared instance serves every importer; each change raises PropertyChanged.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class UserConfiguration : ObservableObject
	{
		private bool _dtEnabled;
		/// <summary>
		/// Directed trading is enabled for the user.
		/// </summary>
		public bool DTEnabled
		{
			get { return _dtEnabled; }
			set
			{
				_dtEnabled = value;
				RaisePropertyChanged("DTEnabled");
			}
		}

		private bool _dtOptedIn;
		/// <summary>
		/// The user has opted in to directed trading.
		/// </summary>
		public bool DTOptedIn
		{
			get { return _dtOptedIn; }
			set
			{
				_dtOptedIn = value;
				RaisePropertyChanged("DTOptedIn");
			}
		}

		private bool _optionTraderProEntitled;
		public bool OptionTraderProEntitled
		{
			get { return _optionTraderProEntitled; }
			set
			{
				_optionTraderProEntitled = value;
				RaisePropertyChanged("OptionTraderProEntitled");
			}
		}

		private string _optionTraderProUrl;
		/// <summary>
		/// Where the option trading program's installer is downloaded from.
		/// </summary>
		public string OptionTraderProUrl
		{
			get { return _optionTraderProUrl; }
			set
			{
				_optionTraderProUrl = value;
				RaisePropertyChanged("OptionTraderProUrl");
			}
		}

		private bool _wealthLabProEntitled;
		public bool WealthLabProEntitled
		{
			get { return _wealthLabProEntitled; }
			set
			{
				_wealthLabProEntitled = value;
				RaisePropertyChanged("WealthLabProEntitled");
			}
		}

		private string _wealthLabProInfoUrl;
		public string WealthLabProInfoUrl
		{
			get { return _wealthLabProInfoUrl; }
			set
			{
				_wealthLabProInfoUrl = value;
				RaisePropertyChanged("WealthLabProInfoUrl");
			}
		}

		private bool _level2SnapEntitled;
		public bool Level2SnapEntitled
		{
			get { return _level2SnapEntitled; }
			set
			{
				_level2SnapEntitled = value;
				RaisePropertyChanged("Level2SnapEntitled");
			}
		}

		private bool _level2StreamEntitled;
		public bool Level2StreamEntitled
		{
			get { return _level2StreamEntitled; }
			set
			{
				_level2StreamEntitled = value;
				RaisePropertyChanged("Level2StreamEntitled");
			}
		}

		private bool _timeSalesEntitled;
		public bool TimeSalesEntitled
		{
			get { return _timeSalesEntitled; }
			set
			{
				_timeSalesEntitled = value;
				RaisePropertyChanged("TimeSalesEntitled");
			}
		}
	}
}
