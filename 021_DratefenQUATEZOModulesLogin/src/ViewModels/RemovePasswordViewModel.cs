/*
 * Confirms a user's password in a dialog. OK checks UserName and Password with the user-auth
 * service and sets DialogResult true on success; on failure it clears the password, turns on
 * validation and shows a warning. Cancel sets DialogResult false, and Hint shows UserHint in a
 * message box. Password errors appear through IDataErrorInfo only after a failed OK, and a value
 * LoginHelper rejects is reported once and then forgotten.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Input;

using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Login.Properties;
using Dratefen.QUATEZO.Modules.Login.Services;

using Tellevex.Kali.Common.Abstractions;

using MvvmFoundation.Wpf;


namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export]
	public class RemovePasswordViewModel : INotifyPropertyChanged, IDataErrorInfo
	{
		private bool? dialogResult;

		public string UserName { get; set; }

		private string password;

		/// <summary>
		/// Off until an OK attempt fails; Cancel turns it off again, so no errors show while the
		/// user first types.
		/// </summary>
		private bool EnableValidation;

		/// <summary>
		/// Set by the Password setter when LoginHelper rejects a value and cleared only after the
		/// indexer reports it once; a later accepted value does not clear it.
		/// </summary>
		private bool isInvalidPassword;

		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
				if (!LoginHelper.IsValidPassword(value))
				{
					isInvalidPassword = true;
				}
				OnPropertyChanged("Password");
				// CheckPasswordContent is derived from the field, so it must be announced again
				// with each Password change.
				OnPropertyChanged("CheckPasswordContent");
			}
		}

		public string UserHint { get; set; }

		public bool IsHintEnabled
		{
			get
			{
				return !string.IsNullOrEmpty(UserHint);
			}
		}

		public ICommand OkCommand { get; set; }

		public ICommand CancelCommand { get; set; }

		public ICommand HintCommand { get; set; }

		/// <summary>
		/// Resolved lazily, so the service is only obtained when OK is first pressed.
		/// </summary>
		[Import]
		private Lazy<IUserAuthService> UserAuthService { get; set; }

		[ImportingConstructor]
		public RemovePasswordViewModel()
		{
			OkCommand = new RelayCommand(ExecuteOkCommand);
			CancelCommand = new RelayCommand(ExecuteCancelCommand);
			HintCommand = new RelayCommand(ExecuteHintCommand);
			EnableValidation = false;
			isInvalidPassword = false;
		}

		private void ExecuteOkCommand()
		{

			if (!UserAuthService.Value.ValidateUser(UserName, Password))
			{
				EnableValidation = true;
				// Clearing through the property raises change events, and with validation now on,
				// the view shows the empty-password error.
				Password = "";
				MessageBoxEx.Show(Dratefen.QUATEZO.Modules.Login.Properties.Resources.Incorrect_Password2, "Password Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.None);
			}
			else
			{
				DialogResult = true;
			}
		}

		private void ExecuteCancelCommand()
		{
			EnableValidation = false;
			DialogResult = false;
		}

		private void ExecuteHintCommand()
		{
			MessageBoxEx.Show(string.Format("QUATEZO Enhanced Security Password Hint: {0}", UserHint), "Password Hint", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.None, System.Windows.MessageBoxResult.None);
		}

		public string Error
		{
			get
			{
				return string.Empty;
			}
		}

		public string this[string propertyName]
		{
			get
			{
				string result = null;
				// Reset on every lookup, so it reflects only the most recent property checked.
				IsValid = true;
				if (EnableValidation)
				{
					if (propertyName == "Password" && string.IsNullOrEmpty(Password))
					{
						IsValid = false;
						result = Resources.InValid_Password;
					}
					else if (propertyName == "Password" && isInvalidPassword)
					{
						IsValid = false;
						result = Resources.InValid_Password;
						// Cleared once reported, so the next Password lookup shows no error unless
						// the setter flags a rejected value again.
						isInvalidPassword = false;
					}
				}
				return result;
			}
		}

		private bool IsValid { get; set; }

		public bool? DialogResult
		{
			get
			{
				return dialogResult;
			}
			set
			{
				dialogResult = value;
				OnPropertyChanged("DialogResult");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public bool CheckPasswordContent
		{
			get
			{
				// True once any text is entered, including a value LoginHelper rejects.
				return !string.IsNullOrEmpty(password);
			}
		}
	}
}
