/*
 * Backs a change-password dialog for WPF binding. Each of the three password setters raises a flag
 * when its value fails LoginHelper.IsValidPassword, and the IDataErrorInfo indexer turns each flag
 * into one error message and then clears it. Errors stay hidden until an OK fails.
 * ExecuteOkCommand checks the new and re-entered password against the user name and the decrypted
 * UserId, then checks the hint. It then either sets DialogResult to true, or switches validation
 * on, sets the flags and raises change notifications so bindings re-read the errors. Cancel
 * switches validation off and sets DialogResult to false, and the hint command shows CurrentHint
 * in a message box.
 */
using System;
using System.ComponentModel . Composition;
using System.Diagnostics . CodeAnalysis;
using System.Windows;
using System.Windows.Input;

using Dratefen . QUATEZO . Modules . Commons . Utilities;
using Dratefen . QUATEZO . Modules . Login . BusinessObjects;
using Dratefen . QUATEZO . Modules . Login . Enum;
using Dratefen . QUATEZO . Modules . Login . Services;

using MvvmFoundation . Wpf;

using Dratefen . QUATEZO . Modules . Login . Properties;

namespace Dratefen . QUATEZO . Modules . Login . ViewModels
{
    /// <summary>
    /// MEF exports the class non-shared, so each import gets a fresh instance with its own fields
    /// and flags, and no state carries over from one dialog to the next.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy . NonShared)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Not Required")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Not Required")]
    public class ChangePasswordViewModel : System . ComponentModel . INotifyPropertyChanged, System . ComponentModel . IDataErrorInfo
    {
        private string currentPasswordField;

		/// <summary>
		/// UserName
		/// </summary>
		public string UserName
		{
			get;
			set;
		}
		/// <summary>
		/// Password
		/// </summary>
		public string CurrentPassword
        {
            get
            {
                return this.currentPasswordField;
            }

            set
            {
                this.currentPasswordField = value;
                // The setter only raises the flag and nothing here lowers it; the indexer clears
                // it after reporting it once while validation is on. With validation off the flag
                // waits, so an invalid entry made before the first OK is still pending when
                // validation starts.
                if (!LoginHelper . IsValidPassword(value))
                {
                    this . isInvalidCurrentPassword = true;
                }

                // A binding that validates on data errors re-reads this["CurrentPassword"] after
                // this notification, and that re-read is where a pending flag becomes a visible
                // error.
                this . OnPropertyChanged("CurrentPassword");
            }
        }

        private string newPasswordField;

		/// <summary>
		/// Password
		/// </summary>
		public string NewPassword
        {
            get
            {
                return this.newPasswordField;
            }

            set
            {
                this.newPasswordField = value;
                // Same one-way flag as for CurrentPassword, consumed by the indexer's NewPassword
                // branch.
                if (!LoginHelper . IsValidPassword(value))
                {
                    this . isInvalidNewPassword = true;
                }

                this . OnPropertyChanged("NewPassword");
            }
        }

        private string reNewEnterPasswordField;

		/// <summary>
		/// Re-Password
		/// </summary>
		public string ReEnterNewPassword
        {
            get
            {
                return this.reNewEnterPasswordField;
            }

            set
            {
                this.reNewEnterPasswordField = value;
                if (!LoginHelper . IsValidPassword(value))
                {
                    this . isInvalidNewRePassword = true;
                }

                this . OnPropertyChanged("ReEnterNewPassword");
            }
        }
		/// <summary>
		/// PasswordHint
		/// </summary>
		public string PasswordHint
		{
			get;
			set;
		}
		/// <summary>
		/// Held in encrypted form; ExecuteOkCommand passes it through SimpleCryptString.Decrypt
		/// before handing it to the password rules.
		/// </summary>
		public string UserId
        {
            get;
            set;
        }
		/// <summary>
		/// OkCommand
		/// </summary>
		public ICommand OkCommand
        {
            get;
            set;
        }
		/// <summary>
		/// CurrentHint
		/// </summary>
		public string CurrentHint
		{
			get;
			set;
		}
		/// <summary>
		/// CancelCommand
		/// </summary>
		public ICommand CancelCommand
        {
            get;
            set;
        }
		/// <summary>
		/// HintCommand
		/// </summary>
		public ICommand HintCommand
        {
            get;
            set;
        }
		/// <summary>
		/// IsHintEnabled
		/// </summary>
		public bool IsHintEnabled
        {
            get
            {
                // True only for a non-empty hint; null or an empty CurrentHint gives false.
                return !string . IsNullOrEmpty(this . CurrentHint);
            }
        }

		/// <summary>
		/// Initializes a new instance of the ChangePasswordViewModel class.
		/// </summary>
		[ImportingConstructor]
        public ChangePasswordViewModel()
        {
            // Each command wraps a private method. Validation starts off, so the indexer returns
            // null for every property until the first failed OK, even if setters have already
            // raised flags.
            this . OkCommand = new RelayCommand(this . ExecuteOkCommand);
            this . CancelCommand = new RelayCommand(this . ExecuteCancelCommand);
            this . HintCommand = new RelayCommand(this . ExecuteHintCommand);
            this . EnableValidation = false;
            this . isInvalidCurrentPassword = false;
            this . isInvalidNewPassword = false;
            this . isInvalidNewRePassword = false;
        }

        private void ExecuteOkCommand()
        {
            // NOTVALIDATED is only a starting value; the next line always replaces it.
            PasswordStatus passwordStatus = PasswordStatus . NOTVALIDATED;
            var decryptedUserId = SimpleCryptString.Decrypt(this . UserId);
            // Checks the new and re-entered values together with the user name and the decrypted
            // id, with an empty string as the last argument. The hint is checked only once this
            // returns VALID, so when both would fail the password status is the one reported.
            passwordStatus = LoginHelper . ValidatePassword(this . NewPassword, this . ReEnterNewPassword, this . UserName, decryptedUserId, string . Empty);
            if (passwordStatus == PasswordStatus . VALID)
            {
                passwordStatus = LoginHelper . ValidateHint(this . NewPassword, this . PasswordHint);
            }

            if (passwordStatus == PasswordStatus . VALID)
            {
                // Success only publishes the result; flags and validation state are left as they
                // are.
                this . DialogResult = true;
            }
            else
            {
                this . EnableValidation = true;
                // Every failure except NOTMATCHED also marks the current password; for NOTMATCHED
                // only the new and re-entered fields get an error.
                if (passwordStatus != PasswordStatus . NOTMATCHED)
                {
                    this . isInvalidCurrentPassword = true;
                    this . OnPropertyChanged("CurrentPassword");
                }

                // Each flag is set before its change is raised, so the indexer finds it set during
                // the re-read that follows.
                this . isInvalidNewPassword = true;
                this . OnPropertyChanged("NewPassword");
                this . isInvalidNewRePassword = true;
                this . OnPropertyChanged("ReEnterNewPassword");
                // The message text comes from the failing status; for example, a hint failure
                // reports ValidateHint's status, not a password one.
                MessageBoxEx . Show(LoginHelper . GetPasswordErrorMessage(passwordStatus), "Password validation", MessageBoxButton . OK, MessageBoxImage . None, MessageBoxResult . None);
            }
        }

        private void ExecuteCancelCommand()
        {
            // Validation goes off before the result is set, so any later re-read of the indexer
            // reports no errors.
            this . EnableValidation = false;
            this . DialogResult = false;
        }

        private void ExecuteHintCommand()
        {
            MessageBoxEx . Show(string . Format("QUATEZO Enhanced Security Password Hint: {0}", this . CurrentHint), " QUATEZO Enhanced Security Password Hint", MessageBoxButton . OK, MessageBoxImage . None, MessageBoxResult . None);
        }
		/// <summary>
		/// returns error
		/// </summary>
		public string Error
        {
            get
            {
                // No object-level error is reported; all messages come from the per-property
                // indexer.
                return string . Empty;
            }
        }

		/// <summary>
		/// returns this[string propertyName]
		/// </summary>
		public string this[string propertyName]
        {
            get
            {
                // Returns null when there is no error, which WPF treats as valid. An empty value
                // takes precedence over a flag: with validation on, an empty NewPassword returns
                // the message without clearing isInvalidNewPassword, so the flag stays pending for
                // the next non-empty re-read.
                string result = null;
                this . IsValid = true;
                if (this . EnableValidation)
                {
                    if (propertyName == "CurrentPassword" && string . IsNullOrEmpty(this . CurrentPassword))
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                    }
                    else if (propertyName == "CurrentPassword" && this . isInvalidCurrentPassword)
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                        // Clearing here makes the flag one-shot: the next re-read of
                        // CurrentPassword returns null unless the setter or OK sets it again.
                        this . isInvalidCurrentPassword = false;
                    }

                    if (propertyName == "NewPassword" && string . IsNullOrEmpty(this . NewPassword))
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                    }
                    else if (propertyName == "NewPassword" && this . isInvalidNewPassword)
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                        this . isInvalidNewPassword = false;
                    }

                    if (propertyName == "ReEnterNewPassword" && string . IsNullOrEmpty(this . ReEnterNewPassword))
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                    }
                    else if (propertyName == "ReEnterNewPassword" && this . isInvalidNewRePassword)
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                        this . isInvalidNewRePassword = false;
                    }
                }

                return result;
            }
        }

		/// <summary>
		/// returns IsValid
		/// </summary>
		private bool IsValid
        {
            get;
            set;
        }

        /// <summary>
        /// Gate for the indexer: off at construction and after Cancel, on after a failed OK. The
        /// three flags below mark pending errors; setters and OK set them, and the indexer clears
        /// them.
        /// </summary>
        private bool EnableValidation;
        private bool isInvalidCurrentPassword;
        private bool isInvalidNewPassword;
        private bool isInvalidNewRePassword;

        private bool? dialogResult;

		/// <summary>
		/// returns DialogResult
		/// </summary>
		public bool? DialogResult
        {
            get
            {
                return this . dialogResult;
            }

            set
            {
                this . dialogResult = value;
                this . OnPropertyChanged("DialogResult");
            }
        }

        public event System . ComponentModel . PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (this . PropertyChanged != null)
            {
                this . PropertyChanged(this, new System . ComponentModel . PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
