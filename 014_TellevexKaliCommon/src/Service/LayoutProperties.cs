/*
 * Holds the editable settings of one layout: two flags, a name, a type, an extended-properties
 * string, a Context and a list of control property objects. Each scalar setter raises
 * PropertyChanged only when it receives a different value. CopyTo pushes this instance's values
 * into another instance through that instance's setters, so the destination raises its own change
 * events for each field that differs. Contents is an auto-property, and replacing it raises no
 * event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Tellevex.Kali.Common.Abstractions;

namespace Tellevex.Kali.Common.Service
{
    public class LayoutProperties : INotifyPropertyChanged
    {
        private bool m_isDeleteable;
        private bool m_isDefault;
        private string m_name;
        private string m_type;
        private string m_extendedProperties;
        private Context m_context;

        /// <summary>
        /// Contents and Context start non-null, which CopyTo depends on: it calls Clone() on the
        /// source's Context and Clear() on the destination's Contents.
        /// </summary>
        public LayoutProperties()
        {
            Contents = new ObservableCollection<IControlProperties>();
            Context = new Context();
        }

        public bool IsDeletable
        {
            get { return m_isDeleteable; }
            set
            {
                // Assigning the current value again is a no-op, so bindings see no redundant
                // notification.
                if (m_isDeleteable != value)
                {
                    m_isDeleteable = value;
                    SafePropertyChanged(new PropertyChangedEventArgs("IsDeletable"));
                }
            }
        }

        public bool IsDefault
        {
            get { return m_isDefault; }
            set
            {
                if (m_isDefault != value)
                {
                    m_isDefault = value;
                    SafePropertyChanged(new PropertyChangedEventArgs("IsDefault"));
                }
            }
        }

        public string Name
        {
            get { return m_name; }
            set
            {
                // For strings != compares text, so assigning an equal string from another instance
                // raises no event.
                if (m_name != value)
                {
                    m_name = value;
                    SafePropertyChanged(new PropertyChangedEventArgs("Name"));
                }
            }
        }

        public string Type
        {
            get { return m_type; }
            set
            {
                if (m_type != value)
                {
                    m_type = value;
                    SafePropertyChanged(new PropertyChangedEventArgs("Type"));
                }
            }
        }

        public string ExtendedProperties
        {
            get { return m_extendedProperties; }
            set
            {
                if (m_extendedProperties != value)
                {
                    m_extendedProperties = value;
                    SafePropertyChanged(new PropertyChangedEventArgs("ExtendedProperties"));
                }
            }
        }

        public Context Context
        {
            get { return m_context; }
            set
            {
                if (m_context != value)
                {
                    m_context = value;
                    SafePropertyChanged(new PropertyChangedEventArgs("Context"));
                }
            }
        }

        public ObservableCollection<IControlProperties> Contents { get; set; }

        /// <summary>
        /// Contents entries are added by reference, so both layouts share the same
        /// IControlProperties objects. The destination keeps its own collection instance, whose
        /// observers see the Clear and each Add.
        /// </summary>
        public void CopyTo(LayoutProperties dest)
        {
            dest.Context = Context.Clone();
            dest.IsDeletable = IsDeletable;
            dest.IsDefault = IsDefault;
            dest.Name = Name;
            dest.Type = Type;
            dest.ExtendedProperties = ExtendedProperties;
            dest.Contents.Clear();
            foreach (var c in Contents)
            {
                dest.Contents.Add(c);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void SafePropertyChanged(PropertyChangedEventArgs value)
        {
            // Reading the delegate into a local first means a handler unsubscribed between the
            // null check and the call cannot cause a NullReferenceException.
            var tmp = PropertyChanged;
            if (tmp != null)
            {
                tmp(this, value);
            }
        }
    }
}
