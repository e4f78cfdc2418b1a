namespace Dratefen.QUATEZO.Modules.Legacy.WatchList.BusinessObjects
{
    using System.ComponentModel;

    /// <summary>
    /// Class to represent WatchLists
    /// </summary>  
    public class WatchLists : INotifyPropertyChanged
    {
        #region Private fields

        /// <summary>
        /// Encapsulated field for storing account id
        /// </summary>
        private string _accountId;

        /// <summary>
        /// Encapsulated field for storing account name
        /// </summary>
        private string _accountName;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the account id .
        /// </summary>
        /// <value>
        /// The account id.
        /// </value>
        public string AccountId
        {
            get
            {
                return _accountId;
            }

            set
            {
                _accountId = value;
                // Raised on every assignment, even when the new id equals the old one, so bound
                // views refresh each time.
                OnPropertyChanged("AccountId");
            }
        }

        /// <summary>
        /// Gets or sets the account name .
        /// </summary>
        /// <value>
        /// The account name.
        /// </value>
        public string AccountName
        {
            get
            {
                return _accountName;
            }

            set
            {
                _accountName = value;
                // Raised on every assignment, even when the name has not changed.
                OnPropertyChanged("AccountName");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occures when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method triggers an event for a changed property value.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // The event is null while nothing is subscribed, and invoking it then would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
