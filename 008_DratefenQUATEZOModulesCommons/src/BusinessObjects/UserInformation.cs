using System;
using System.ComponentModel;

namespace Dratefen.QUATEZO.Modules.Commons.BusinessObjects
{
	/// <summary>
	/// Business object class for holding user security information
	/// </summary>
	public class UserInformation : INotifyPropertyChanged, IDisposable
	{
		private bool _disposed = false;

		private string _userCode;
		/// <summary>
		/// Original username given to the application for creating internal accounts.
		/// </summary>
		public string UserCode
		{
			get { return _userCode; }
			set 
			{
				_userCode = value;
				// The literal must match the property name for bindings to update.
				OnPropertyChanged("UserCode");
			}
		}

		private string _userName;
		/// <summary>
		/// Username for the user account.  This is NOT the same as the username the user
		/// uses to login.  This username is used to create the security role for the user's
		/// database.
		/// </summary>
		public string UserName
		{
			get { return _userName; }
			set 
			{
				_userName = value;
				OnPropertyChanged("UserName");
			}
		}

		private string _databaseLocation;
		/// <summary>
		/// DatabaseLocation path the user's application database.
		/// </summary>
		public string DatabaseLocation
		{
			get { return _databaseLocation; }
			set 
			{
				_databaseLocation = value;
				OnPropertyChanged("DatabaseLocation");
			}
		}

		private string _databaseName;
		/// <summary>
		/// DatabaseName path the user's application database.
		/// </summary>
		public string DatabaseName
		{
			get { return _databaseName; }
			set
			{
				_databaseName = value;
				OnPropertyChanged("DatabaseName");
			}
		}


		private string _hash;
		/// <summary>
		/// One-way encrypted password.
		/// </summary>
		public string Hash
		{
			get { return _hash; }
			set 
			{
				_hash = value;
				OnPropertyChanged("Hash");
			}
		}

		private string _hint;
		/// <summary>
		/// Password Hint.
		/// </summary>
		public string Hint
		{
			get { return _hint; }
			set 
			{ 
				_hint = value;
				OnPropertyChanged("Hint");
			}
		}

		private string _ssn;
		/// <summary>
		/// Social security number.
		/// </summary>
		public string SSN
		{
			get { return _ssn; }
			set 
			{
				_ssn = value;
				OnPropertyChanged("SSN");
			}
		}

		private bool _isDefault;
		/// <summary>
		/// Value indicating that this entry was originally told to the app to use for the default user name.
		/// Only one user name should have an entry marked Default.
		/// </summary>
		public bool IsDefault
		{
			get { return _isDefault; }
			set 
			{
				_isDefault = value;
				OnPropertyChanged("IsDefault");
			}
		}

		private string _backupLast;
		/// <summary>
		/// Last time (in the user's local time zone) a backup was done.
		/// </summary>
		public string BackupLast
		{
			get { return _backupLast; }
			set 
			{
				_backupLast = value;
				OnPropertyChanged("BackupLast");
			}
		}


		private int _backupSchedule;
		/// <summary>
		/// Time difference (minutes) between backups.
		/// </summary>
		public int BackupSchedule
		{
			get { return _backupSchedule; }
			set 
			{
				_backupSchedule = value;
				// Any int is stored and announced, including zero or a negative value.
				OnPropertyChanged("BackupSchedule");
			}
		}


		private string _ssnEncrypted;
		/// <summary>
		/// An encrypted version of the users's SSN.
		/// </summary>
		public string SSNEncrypted
		{
			get { return _ssnEncrypted; }
			set 
			{
				_ssnEncrypted = value;
				OnPropertyChanged("SSNEncrypted");
			}
		}

		#region overrides
		/// <summary>
		/// Compares two users for equality.
		/// </summary>
		/// <param name="obj">UserInformation object to compare against.</param>
		/// <returns>True if both user names are equal</returns>
		public override bool Equals(object obj)
		{
			// Equality uses only UserName. Two objects with the same UserName are equal whatever
			// their other fields hold, and two objects with a null UserName also count as equal.
			if (obj is UserInformation)
			{
				UserInformation t = (UserInformation)obj;
				return t.UserName == this.UserName;
			}
			// Any argument that is not a UserInformation, including null, falls back to reference
			// equality and returns false.
			return base.Equals(obj);
		}

		/// <summary>
		/// Defines a hash code algorithm for the type.
		/// </summary>
		/// <returns>A 32-bit signed integer.</returns>
		public override int GetHashCode()
		{
			// This must hash the same field that Equals compares. Changing UserName while the
			// object is a hash set member or dictionary key leaves it filed under its old hash.
			return UserName.GetHashCode();
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string propertyName)
		{
			// The handler is copied to a local so that an unsubscribe during this call cannot
			// cause a null reference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (null != handler)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Disposes of this instance.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!_disposed)
			{
			}
			// Once this is set, later Dispose calls skip the guarded block.
			_disposed = true;
		}

		#endregion

	}
}
