/*
 * Locates the application's data and system folders, either beside the working directory or from
 * paths held under a LocalMachine registry key, and reads the list of authorization keys from an
 * XML resource built into the assembly. It also checks new passwords: ValidatePassword first
 * requires the two entries to match and then applies the length, character and personal-data
 * rules. ValidateHint and IsValidPassword run separate checks. GetPasswordErrorMessage turns a
 * PasswordStatus into a resource message. ComputePasswordHashB64 hashes the user name and password
 * together through GetMD5Hash, which returns Base64 text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Resources;
using System.Xml;
using System.Xml.Linq;
using Dratefen.QUATEZO.Modules.Login.Enum;
using Microsoft.Win32;
using Dratefen.QUATEZO.Modules.Login.Properties;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    public  class LoginHelper
    {
        private const string keyName = "SOFTWARE\\Dratefen Investments\\AT-NG";

        private const string AuthKeysFileName = "/Login;component/Data/AuthKeys.xml";

        /// <summary>
        /// Folders are tried in order: an existing .\Data folder, then a Data folder created under
        /// the current directory when .\System exists, and last the APPDATADIR registry value.
        /// </summary>
        public  static string GetAppDataDirectory()
        {
            if (Directory.Exists(".\\Data"))
            {
                return Path.GetFullPath(".\\Data");
            }

            string value;

            if (Directory.Exists(".\\System"))
            {
                value = Path.Combine(Directory.GetCurrentDirectory(), "Data");
                Directory.CreateDirectory(value);
                return value;
            }

            //Getting Registry Key for Application
            RegistryKey lmKey = Registry.LocalMachine.CreateSubKey(keyName, RegistryKeyPermissionCheck.ReadSubTree);

            //Getting the path for settings from the registry key
            value = (string)lmKey.GetValue("APPDATADIR");
            // When the registered folder is missing, its parent gets a Data folder instead, so
            // "C:\App\Store" becomes "C:\App\Data", and that folder is created.
            if (!Directory.Exists(value))
            {
                value = Path.GetDirectoryName(value);
                value = Path.Combine(value, "Data");
                Directory.CreateDirectory(value);
            }
            return value;
        }

        /// <summary>
        /// Prefers a .\System folder under the working directory and otherwise returns the
        /// APPSYSDIR registry value without checking that the folder exists.
        /// </summary>
        public static string GetAppSystemDirectory()
        {
            if (Directory.Exists(".\\System"))
            {
                return Path.GetFullPath(".\\System");
            }

            //Getting Registry Key for Application
            RegistryKey lmKey = Registry.LocalMachine.CreateSubKey(keyName, RegistryKeyPermissionCheck.ReadSubTree);
            
            //Getting the path for settings from the registry key
            return (string)lmKey.GetValue("APPSYSDIR");
        }

		/// <summary>
		/// Every "key" element anywhere in the document contributes its text, in document order,
		/// and duplicates are kept.
		/// </summary>
		public static IList<string> GetAuthKeys()
		{
            //Read the authkeys.xml
            XDocument xdocument;

            Uri uri = new Uri(AuthKeysFileName,UriKind.Relative);
            StreamResourceInfo info = Application.GetResourceStream(uri);
            using (XmlReader reader = XmlReader.Create(info.Stream))
            {
                xdocument = XDocument.Load(reader);
            }

            var query = (from authkey in xdocument.Descendants("key")
                         where authkey != null
                         select authkey.Value).ToList();
		    return query;
		}

        /// <summary>
        /// Returns INVALID when either entry is null or empty, NOTMATCHED when they differ by
        /// ordinal (case-sensitive) comparison, and VALID otherwise.
        /// </summary>
        private static PasswordStatus ValidPassword(string password, string reTyped)
        {
            var status = PasswordStatus.NOTVALIDATED;
			if (String.IsNullOrEmpty(password) || String.IsNullOrEmpty(reTyped))
			{
				status = PasswordStatus.INVALID;
			}
			if (status == PasswordStatus.NOTVALIDATED && String.Compare(password, reTyped, StringComparison.Ordinal) != 0)
			{
				status = PasswordStatus.NOTMATCHED;
			}
			if (status == PasswordStatus.NOTVALIDATED)
			{
				status = PasswordStatus.VALID;
			}
			return status;
		}

		/// <summary>
		/// The hint is split on single spaces, and the password is compared with each word by
		/// exact, case-sensitive equality. For example, the hint "my dog rex1" with the password
		/// "rex1" gives HINTMATCH, while "Rex1" stays VALID.
		/// </summary>
		public static PasswordStatus ValidateHint(string password, string hint)
		{
            PasswordStatus status = PasswordStatus.VALID;

            if (!string.IsNullOrEmpty(hint))
            {
                char[] splitchar = { ' ' };
                string[] hintlist = hint.Split(splitchar);
                foreach (var item in hintlist)
                {
                    if (item == password)
                    {
                        status = PasswordStatus.HINTMATCH;
                        break;
                    }
                }
            }
            return status;
		}

        public static PasswordStatus ValidatePassword(string password, string retypedPassword, string userName, string pin, string ssn)
        {
            var status = PasswordStatus.INVALID;
            //Vaalidate both the passwd are same
            status = ValidPassword(password, retypedPassword);
            // Any result other than VALID from the match check is returned at once, so the rule
            // checks below only see two equal, non-empty passwords.
            if (status != PasswordStatus.VALID)
                return status;

            //if only one of password and "retyped password" is empty, the passwords do not match
            if ((String.IsNullOrEmpty(password) && !String.IsNullOrEmpty(retypedPassword)) || (!String.IsNullOrEmpty(password) && String.IsNullOrEmpty(retypedPassword)))
            {
                status = PasswordStatus.NOTMATCHED;
            }
            
            //is password between 6 and 12?
            if (password.Length < 6 || password.Length > 12)
            {
                return PasswordStatus.RULEFAILED;
            }

            //password does not contain 1 alphabetic character and 1 number
            if (!(HasOneAlphabeticCharacter(password) && HasOneNumericCharacter(password)))
            {
                return PasswordStatus.RULEFAILED;
            }

            //Password can't be username, pin, ssn
            if (!string.IsNullOrEmpty(userName) && password.ToLower().Equals(userName.ToLower()))
            {
                return PasswordStatus.RULEFAILED;
            }

            if (!string.IsNullOrEmpty(pin) && password.ToLower().Equals(pin.ToLower()))
            {
                return PasswordStatus.RULEFAILED;
            }

            if (!string.IsNullOrEmpty(ssn) && password.ToLower().Equals(ssn.ToLower()))
            {
                return PasswordStatus.RULEFAILED;
            }
            return PasswordStatus.VALID;
        }


        /// <summary>
        /// Applies only the null, length and letter-plus-digit rules of ValidatePassword, with no
        /// retyped entry, hint or personal-data comparison.
        /// </summary>
        public static Boolean IsValidPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }

            //is password between 6 and 12?
            if (password.Length < 6 || password.Length > 12)
            {
                return false;
            }
            
            //password does not contain 1 alphabetic character and 1 number
            if (!(HasOneAlphabeticCharacter(password) && HasOneNumericCharacter(password)))
            {
                return false;
            }

            return true;
        }

		/// <summary>
		/// Statuses without their own case, such as VALID and NOTVALIDATED, fall to the default and
		/// get the invalid-password message.
		/// </summary>
		public static string GetPasswordErrorMessage(PasswordStatus status)
		{
			string value = string.Empty;

			switch (status)
			{
				case PasswordStatus.NOTMATCHED:
					value = Resources.NotMatch_Password;
					break;
				case PasswordStatus.RULEFAILED:
					value = Resources.FailedRule_Password;
					break;
				case PasswordStatus.HINTMATCH:
					value = Resources.Password_HintMatch;
					break;
				case PasswordStatus.INVALID:
				default:
					value = Resources.InValid_Password;
					break;
			}
			return value;
		}
        /// <summary>
        /// Computes Hash for the password
        /// </summary>
        public static string ComputePasswordHashB64(string userName, string password)
        {
            // User name and password are joined with no separator, so "ab" with "c" hashes the
            // same as "a" with "bc".
            return GetMD5Hash(userName + password);
        }

        /// <summary>
        /// Null or empty input returns an empty string without hashing.
        /// </summary>
        public static string GetMD5Hash(string input)
        {
            string retVal = string.Empty;
            if (!string.IsNullOrEmpty(input))
            {
                MD5CryptoServiceProvider hashObj = null;
                try
                {
                    hashObj = new MD5CryptoServiceProvider();

                    byte[] hashBytes = hashObj.ComputeHash(UTF8Encoding.UTF8.GetBytes(input));
                    // If a zero byte occurs after the first position, only the bytes before it are
                    // encoded. A zero at index 5 yields Base64 of 5 bytes, while no zero or a zero
                    // at index 0 encodes all 16 bytes, so the output length varies.
                    var ndx = Array.IndexOf(hashBytes, (byte)0);
                    if (ndx <= 0)
                    {
                        retVal = Convert.ToBase64String(hashBytes);
                    }
                    else
                    {
                        retVal = Convert.ToBase64String(hashBytes, 0, ndx);
                    }
                }
                finally
                {
                    if (hashObj != null)
                        hashObj.Dispose();
                }
            }
            return retVal;
        }

		/// <summary>
		/// char.IsDigit accepts any Unicode decimal digit, not only 0 to 9, and the loop stops at
		/// the first digit it finds.
		/// </summary>
		public static bool HasOneNumericCharacter(string Password)
		{
			bool isNumeric = false;
			if (!string.IsNullOrEmpty(Password))
			{
				for (int index = 0; index < Password.Length; index++)
				{
					if (char.IsDigit(Password, index))
					{
						isNumeric = true;
						break;
					}
				}
			}
			return isNumeric;
		}

		/// <summary>
		/// char.IsLetter accepts any Unicode letter, including non-Latin scripts. Null or empty
		/// input returns false.
		/// </summary>
		public static bool HasOneAlphabeticCharacter(string Password)
		{
			bool isAlphabetic = false;
			if (!string.IsNullOrEmpty(Password))
			{
				for (int index = 0; index < Password.Length; index++)
				{
					if (char.IsLetter(Password, index))
					{
						isAlphabetic = true;
						break;
					}
				}
			}
			return isAlphabetic;
		}
    }
}
