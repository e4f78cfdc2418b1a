// Stand-in for the COM dictionary of Interop.PxCOMUtilities (no registry here serves it), declared
// as a type-library import declares a coclass: FPxComDictionary, the coclass interface, so that a
// cast of the engine's object is a QueryInterface; FPxComDictionaryClass, a managed string
// dictionary implementing IPxComDictionary of both Interop.DataEngine and Interop.SelbeVex, which
// `new FPxComDictionary()` builds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Interop.PxCOMUtilities
{
    /// <summary>
    /// The dictionary coclass's interface: the dictionary interface under its IID.
    /// </summary>
    [ComImport, Guid("7CC5D640-4F0C-4BFA-94F1-81EAA56F4DB4"), CoClass(typeof(FPxComDictionaryClass))]
    public interface FPxComDictionary : Interop.DataEngine.IPxComDictionary
    {
    }

    /// <summary>
    /// Keys and values are strings, kept in insertion order. Init reads the "key=value&amp;key=value"
    /// form that get_flattened writes.
    /// </summary>
    [Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FPxComDictionaryClass : FPxComDictionary, Interop.DataEngine.IPxComDictionary, Interop.SelbeVex.IPxComDictionary
    {
        private readonly List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
        private object parent;

        public int Count
        {
            get { return entries.Count; }
        }

        /// <summary>
        /// The value under the key. A null key throws ArgumentNullException, a key not held throws
        /// ArgumentException.
        /// </summary>
        public object this[object Index]
        {
            get
            {
                if (Index == null)
                    throw new ArgumentNullException("Index");
                int i = Find(Index.ToString());
                if (i < 0)
                    throw new ArgumentException("No entry for key " + Index, "Index");
                return entries[i].Value;
            }
        }

        public IEnumerator GetEnumerator()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All entries as "key=value" joined by '&amp;', each key preceded by pPrefix when given.
        /// </summary>
        public string get_flattened(string pPrefix)
        {
            return string.Join("&", entries.Select(e => pPrefix + e.Key + "=" + e.Value));
        }

        public string get_flattened2(string pPrefix, bool bURLEncode, bool bIgnoreMissing)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            entries.Clear();
        }

        public void Erase(string key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds the entry, or replaces the value of a key already held.
        /// </summary>
        public void Insert(string key, string value)
        {
            int i = Find(key);
            if (i >= 0)
                entries[i] = new KeyValuePair<string, string>(key, value);
            else
                entries.Add(new KeyValuePair<string, string>(key, value));
        }

        /// <summary>
        /// Replaces the contents with the entries of szTemplate, "key=value" pairs joined by
        /// '&amp;'. Empty pairs are skipped; a pair without '=' gives the key an empty value.
        /// </summary>
        public void Init(string szTemplate)
        {
            entries.Clear();
            if (string.IsNullOrEmpty(szTemplate))
                return;
            foreach (string pair in szTemplate.Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int eq = pair.IndexOf('=');
                if (eq < 0)
                    Insert(pair, string.Empty);
                else
                    Insert(pair.Substring(0, eq), pair.Substring(eq + 1));
            }
        }

        private int Find(string key)
        {
            return entries.FindIndex(e => e.Key == key);
        }

        #region Members of each interface that differ only in the dictionary type

        Interop.DataEngine.IPxComDictionary Interop.DataEngine.IPxComDictionary.Clone()
        {
            throw new NotSupportedException();
        }

        Interop.SelbeVex.IPxComDictionary Interop.SelbeVex.IPxComDictionary.Clone()
        {
            throw new NotSupportedException();
        }

        void Interop.DataEngine.IPxComDictionary.SetParent(Interop.DataEngine.IPxComDictionary pChild)
        {
            parent = pChild;
        }

        void Interop.SelbeVex.IPxComDictionary.SetParent(Interop.SelbeVex.IPxComDictionary pChild)
        {
            parent = pChild;
        }

        void Interop.DataEngine.IPxComDictionary.CopyInto(Interop.DataEngine.IPxComDictionary pDestination)
        {
            throw new NotSupportedException();
        }

        void Interop.SelbeVex.IPxComDictionary.CopyInto(Interop.SelbeVex.IPxComDictionary pDestination)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The dictionary given to SetParent, or null.
        /// </summary>
        Interop.DataEngine.IPxComDictionary Interop.DataEngine.IPxComDictionary.GetParent()
        {
            return parent as Interop.DataEngine.IPxComDictionary;
        }

        Interop.SelbeVex.IPxComDictionary Interop.SelbeVex.IPxComDictionary.GetParent()
        {
            return parent as Interop.SelbeVex.IPxComDictionary;
        }

        Interop.DataEngine.IPxComDictionary Interop.DataEngine.IPxComDictionary.GetRoot()
        {
            throw new NotSupportedException();
        }

        Interop.SelbeVex.IPxComDictionary Interop.SelbeVex.IPxComDictionary.GetRoot()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
