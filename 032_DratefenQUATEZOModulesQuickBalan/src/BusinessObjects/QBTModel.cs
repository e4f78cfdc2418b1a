/*
 * Groups the fields for one account. The constructor creates a fixed set of empty QBTField entries
 * and sets the previous market value to an empty string, so bindings find both populated before
 * any data arrives.
 */
using System;
using System.Collections.ObjectModel;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.QuickBalances.BusinessObjects
{
    public class QBTModel : ObservableObject
    {
        /// <summary>
        /// The constructor adds exactly this many fields, but a collection assigned later through
        /// QBTFields may have any count.
        /// </summary>
        private const int MAXFIELDS = 11;
        private string _accountNumber;
        private ObservableCollection<QBTField> _qbtFields;
        private string _fieldPrevMarketValue;

        #region Constructors

        public QBTModel()
        {
            QBTFields = new ObservableCollection<QBTField>();
            for (int i = 0; i < MAXFIELDS; i++)
            {
                QBTFields.Add(new QBTField());
            }
            // This starts as an empty string rather than null.
            FieldPrevMarketValue = string.Empty;
        }
        #endregion

        #region Properties
        public ObservableCollection<QBTField> QBTFields
        {
            get
            {
                return _qbtFields;
            }
            set
            {
                _qbtFields = value;
                RaisePropertyChanged("QBTFields");
            }
        }

        public String FieldPrevMarketValue
        {
            get 
            {
                return _fieldPrevMarketValue; 
            }
            set
            {
                _fieldPrevMarketValue = value;
                RaisePropertyChanged("FieldPrevMarketValue");
            }
        }

        public string AccountNumber
        {
            get
            {
                return _accountNumber;
            }
            // Unlike the other setters, this one raises no change notification, so bound views do
            // not see later changes.
            set
            {
                _accountNumber = value;
            }
        }
        #endregion
    }
}
