/*
 * Backs a create-password dialog. The password and re-entry setters flag values that fail
 * LoginHelper.IsValidPassword, and the IDataErrorInfo indexer reports each flag as one error and
 * clears it, but only once validation is switched on. ExecuteOkCommand validates the pair against
 * the user name and the decrypted UserId, then the hint. VALID sets DialogResult to true; any
 * other status enables validation, flags both fields, raises their changes so bindings re-read the
 * errors, and shows the status message. Cancel disables validation and sets DialogResult to false.
 */
using System;
using System . ComponentModel;
using System . ComponentModel . Composition;
using System . Diagnostics . CodeAnalysis;
using System . Windows;
using System . Windows . Input;

using Dratefen . QUATEZO . Modules . Commons . Utilities;
using Dratefen . QUATEZO . Modules . Login . BusinessObjects;
using Dratefen . QUATEZO . Modules . Login . Enum;
using Dratefen . QUATEZO . Modules . Login . Services;

using MvvmFoundation . Wpf;

using Dratefen . QUATEZO . Modules . Login . Properties;

namespace Dratefen . QUATEZO . Modules . Login . ViewModels
{
    /// <summary>
    /// Non-shared MEF export: each import builds a new instance, so flags and entered passwords are
    /// never carried between dialogs.
    /// </summary>
    [PartCreationPolicy(System . ComponentModel . Composition . CreationPolicy . NonShared)]
    [Export]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Not Required")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Not Required")]
    public class CreatePasswordViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        private string passwordField;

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
		public string Password
        {
            get { return this . passwordField; }
            set
            {
                this . passwordField = value;
                // The setter only raises the flag; the indexer lowers it after reporting it once
                // while validation is on.
                if (!LoginHelper . IsValidPassword(value))
                {
                    this . isInvalidPassword = true;
                }

                // A binding that validates on data errors re-reads this["Password"] after this
                // notification.
                this . OnPropertyChanged("Password");
            }
        }

        private string reEnterPasswordField;

		/// <summary>
		/// Re-Password
		/// </summary>
		public string ReEnterPassword
        {
            get { return this . reEnterPasswordField; }
            set
            {
                this . reEnterPasswordField = value;
                if (!LoginHelper . IsValidPassword(value))
                {
                    this . isInvalidRePassword = true;
                }

                this . OnPropertyChanged("ReEnterPassword");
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
		/// Held encrypted; it is decrypted with SimpleCryptString.Decrypt just before the password
		/// rules run.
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
		/// CancelCommand
		/// </summary>
		public ICommand CancelCommand
        {
            get;
            set;
        }

		/// <summary>
		/// Initializes a new instance of the CreatePasswordViewModel class.
		/// </summary>
		[System . ComponentModel . Composition . ImportingConstructor]
        public CreatePasswordViewModel()
        {
            // Validation starts off, so flags raised while the user types stay hidden until the
            // first failed OK.
            this . OkCommand = new RelayCommand(this . ExecuteOkCommand);
            this . CancelCommand = new RelayCommand(this . ExecuteCancelCommand);
            this . EnableValidation = false;
            this . isInvalidPassword = false;
            this . isInvalidRePassword = false;
        }

        private void ExecuteOkCommand()
        {
            PasswordStatus passwordStatus = PasswordStatus . NOTVALIDATED;
            var decryptedUserId = SimpleCryptString.Decrypt(this.UserId);
            // The hint rules run only after the password pair passes, so the status shown comes
            // from the first check that failed; the last argument is always an empty string here.
            passwordStatus = LoginHelper.ValidatePassword(this . Password, this . ReEnterPassword, this . UserName, decryptedUserId, string . Empty);
            if (passwordStatus == PasswordStatus . VALID)
            {
                passwordStatus = LoginHelper . ValidateHint(this . Password, this . PasswordHint);
            }

            if (passwordStatus == PasswordStatus . VALID)
            {
                // Success leaves the flags and validation untouched and only publishes the result.
                this . DialogResult = true;
            }
            else
            {
                // Unlike the change-password dialog, every failure status marks both fields,
                // including a mismatch. Each flag is set before its notification, so the re-read
                // that notification triggers finds the flag.
                this . EnableValidation = true;
                this . isInvalidPassword = true;
                this . OnPropertyChanged("Password");
                this . isInvalidRePassword = true;
                this . OnPropertyChanged("ReEnterPassword");
                MessageBoxEx . Show(LoginHelper . GetPasswordErrorMessage(passwordStatus), "Password validation", MessageBoxButton . OK, MessageBoxImage . None, MessageBoxResult . None);
            }
        }

        private void ExecuteCancelCommand()
        {
            // Turning validation off first means re-reads after closing show no errors.
            this . EnableValidation = false;
            this . DialogResult = false;
        }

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

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // No subscribers means a null event and nothing to raise.
            if (this . PropertyChanged != null)
            {
                this . PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		/// <summary>
		/// returns error
		/// </summary>
		public string Error
        {
            get
            {
                // No whole-object error; messages come only from the indexer.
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
                // Null means no error. Worked case: with validation on, an empty Password and
                // isInvalidPassword true, the empty-check branch returns InValid_Password and
                // leaves the flag set. Once a non-empty value is entered, its setter's
                // notification leads to one more error from the flag branch, which then clears the
                // flag.
                string result = null;
                this . IsValid = true;
                if (this . EnableValidation)
                {
                    if (propertyName == "Password" && string.IsNullOrEmpty(this.Password))
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                    }
                    else if (propertyName == "Password" && this . isInvalidPassword)
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                        // One-shot: the next re-read returns null unless the setter or OK sets the
                        // flag again.
                        this . isInvalidPassword = false;
                    }

                    if (propertyName == "ReEnterPassword" && string.IsNullOrEmpty(this.ReEnterPassword))
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                    }
                    else if (propertyName == "ReEnterPassword" && this . isInvalidRePassword)
                    {
                        this . IsValid = false;
                        result = Resources . InValid_Password;
                        this . isInvalidRePassword = false;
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
        /// Indexer gate: false at construction and after Cancel, true from the first failed OK on.
        /// </summary>
        private bool EnableValidation;
        private bool isInvalidPassword;
        private bool isInvalidRePassword;
    }
}
