/*
 * Holds one labelled value for the quick balances view: a name, a text value, a tooltip, and
 * visibility and streaming flags. Each setter raises a change notification so bound controls
 * refresh. StreamingToColorConverter reads IsStreaming and FieldValue to pick the value's colour.
 */
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.QuickBalances.BusinessObjects
{
    public class QBTField : ObservableObject
    {
        private string _fieldName;
        private string _fieldValue;
        private string _fieldTooltip;
        private bool _isStreaming;
        private bool _isVisible;

        #region Constructors
        public QBTField()
        {            
        }        
        #endregion

        #region Properties

        public string FieldName
        {
            get
            {
                return _fieldName;
            }
            // The setters raise the notification on every assignment, even when the new value
            // equals the old one.
            set
            {                
                _fieldName = value;
                RaisePropertyChanged("FieldName");
            }
        }

        public string FieldValue
        {
            get
            {
                return _fieldValue;
            }
            // The value is kept as text. The converter strips commas before parsing it, so
            // formatted values such as 1,234.50 still compare numerically.
            set
            {
                _fieldValue = value;
                RaisePropertyChanged("FieldValue");
            }
        }

        public string FieldTooltip
        {
            get
            {
                return _fieldTooltip;
            }
            set
            {
                _fieldTooltip = value;
                RaisePropertyChanged("FieldTooltip");
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// When this is false, StreamingToColorConverter leaves the value white whatever it holds.
        /// </summary>
        public bool IsStreaming
        {
            get 
            {
                return _isStreaming;
            }
            set
            {
                _isStreaming = value;
                RaisePropertyChanged("IsStreaming");
            }
        }
        #endregion
    }
}
