/*
 * Holds a legacy account's number, name, type and nickname as a bindable object. Each setter
 * stores the value and then raises PropertyChanged with that property's name, even when the value
 * is unchanged, so listeners react to every assignment.
 */
using System.ComponentModel;

namespace Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects
{
    /// <summary>
    /// Represents legacy account information.
    /// </summary>
    public class AccountBase : INotifyPropertyChanged
    {
        private string _accountNumber;
        private string _accountName;
        private AccountType _accountType;
        private string _accountNickName;

        /// <summary>
        /// Account number
        /// </summary>
        public string AccountNumber
        {
            get { return _accountNumber; }
            set
            {
                _accountNumber = value;
                // The string must match the property name exactly, or bound listeners will not see
                // this change.
                OnPropertyChanged("AccountNumber");
            }

        }


        /// <summary>
        /// Account name
        /// </summary>
        public string AccountName
        {
            get { return _accountName; }
            set
            {
                _accountName = value;
                OnPropertyChanged("AccountName");
            }
        }

        public AccountType AccountType
        {
            get { return _accountType; }
            set
            {
                _accountType = value;
                OnPropertyChanged("AccountType");
            }
        }

        public string AccountNickName
        {
            get { return _accountNickName; }
            set
            {
                _accountNickName = value;
                OnPropertyChanged("AccountNickName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps the null check and the call on the same list,
            // even if a listener unsubscribes in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
