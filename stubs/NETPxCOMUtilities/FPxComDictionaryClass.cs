// Stand-in for NETPxCOMUtilities' FPxComDictionaryClass (the engine's COM string dictionary, not
// served here): a managed dictionary of string keys and values kept in insertion order, with an
// optional parent, implementing NETDataEngine.IPxComDictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using NETDataEngine;

namespace NETPxCOMUtilities
{
    public class FPxComDictionaryClass : IPxComDictionary
    {
        private readonly List<string> keys = new List<string>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private IPxComDictionary parent;

        public int Count
        {
            get { return keys.Count; }
        }

        /// <summary>
        /// The value stored under a key, or at a position when Index is a number. An unknown key
        /// throws ArgumentException, a position out of range ArgumentOutOfRangeException.
        /// </summary>
        public object this[object Index]
        {
            get
            {
                if (Index == null)
                    throw new ArgumentNullException("Index");
                string key = Index as string;
                if (key == null)
                {
                    int position = Convert.ToInt32(Index);
                    if (position < 0 || position >= keys.Count)
                        throw new ArgumentOutOfRangeException("Index");
                    key = keys[position];
                }
                string value;
                if (!values.TryGetValue(key, out value))
                    throw new ArgumentException("No entry for key " + key, "Index");
                return value;
            }
        }

        /// <summary>Enumerates the keys in insertion order.</summary>
        public IEnumerator GetEnumerator()
        {
            return keys.ToArray().GetEnumerator();
        }

        /// <summary>All entries as "key=value" joined by '&amp;', each key preceded by the prefix.</summary>
        public string get_flattened(string pPrefix)
        {
            return get_flattened2(pPrefix, false, false);
        }

        public string get_flattened2(string pPrefix, bool bURLEncode, bool bIgnoreMissing)
        {
            StringBuilder flattened = new StringBuilder();
            foreach (string key in keys)
            {
                string value = values[key] ?? string.Empty;
                if (bIgnoreMissing && value.Length == 0)
                    continue;
                if (flattened.Length > 0)
                    flattened.Append('&');
                flattened.Append(pPrefix).Append(key).Append('=').Append(bURLEncode ? Uri.EscapeDataString(value) : value);
            }
            return flattened.ToString();
        }

        public void Clear()
        {
            keys.Clear();
            values.Clear();
        }

        public void Erase(string key)
        {
            if (values.Remove(key))
                keys.Remove(key);
        }

        /// <summary>Adds the entry, or replaces the value of a key already there.</summary>
        public void Insert(string key, string value)
        {
            if (!values.ContainsKey(key))
                keys.Add(key);
            values[key] = value;
        }

        public IPxComDictionary Clone()
        {
            FPxComDictionaryClass copy = new FPxComDictionaryClass();
            CopyInto(copy);
            copy.parent = parent;
            return copy;
        }

        /// <summary>Replaces the entries with those of a "key=value&amp;key=value" template.</summary>
        public void Init(string szTemplate)
        {
            Clear();
            if (string.IsNullOrEmpty(szTemplate))
                return;
            foreach (string pair in szTemplate.Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int equals = pair.IndexOf('=');
                if (equals < 0)
                    Insert(pair, string.Empty);
                else
                    Insert(pair.Substring(0, equals), pair.Substring(equals + 1));
            }
        }

        public void SetParent(IPxComDictionary pChild)
        {
            parent = pChild;
        }

        public void CopyInto(IPxComDictionary pDestination)
        {
            foreach (string key in keys)
                pDestination.Insert(key, values[key]);
        }

        public IPxComDictionary GetParent()
        {
            return parent;
        }

        public IPxComDictionary GetRoot()
        {
            IPxComDictionary root = this;
            while (root.GetParent() != null)
                root = root.GetParent();
            return root;
        }
    }
}
