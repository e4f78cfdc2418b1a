using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Tellevex.Kali.Common.Service;

namespace Tellevex.Kali.Common.Abstractions
{
    /// <summary>
    /// The data a view is opened with: named seed values, plus the typed fields every tool reads.
    /// Only the named values are written by DataContractSerializer.
    /// </summary>
    [Serializable]
    public class Context : Dictionary<string, object>
    {
        public Context() { }

        protected Context(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// An absent key reads as null instead of throwing.
        /// </summary>
        public new object this[string key]
        {
            get
            {
                object value;
                return TryGetValue(key, out value) ? value : null;
            }
            set { base[key] = value; }
        }

        public ObservableCollection<Symbol> Symbols { get; set; }

        public string AccountNumber { get; set; }

        public string OrderType { get; set; }

        public string Url { get; set; }

        public int TabIndex { get; set; }

        /// <summary>
        /// A new context with the same values and typed fields; the symbol list is copied.
        /// </summary>
        public Context Clone()
        {
            Context clone = new Context();
            clone.Merge(this);
            clone.TabIndex = TabIndex;
            return clone;
        }

        /// <summary>
        /// Copies every value of the other context over this one; typed fields are taken where the
        /// other context sets them.
        /// </summary>
        public void Merge(Context other)
        {
            if (other == null)
                return;
            foreach (KeyValuePair<string, object> pair in other)
                this[pair.Key] = pair.Value;
            if (other.Symbols != null)
                Symbols = new ObservableCollection<Symbol>(other.Symbols);
            if (other.AccountNumber != null)
                AccountNumber = other.AccountNumber;
            if (other.OrderType != null)
                OrderType = other.OrderType;
            if (other.Url != null)
                Url = other.Url;
            if (other.TabIndex != 0)
                TabIndex = other.TabIndex;
        }
    }
}
