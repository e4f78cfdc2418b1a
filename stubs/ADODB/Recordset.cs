// Stand-in for the ADODB interop assembly's Recordset (no registry here serves it): an in-memory
// recordset of named fields and rows, read forward with EOF/MoveNext, filled with AddNew.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ADODB
{
    public interface _Recordset
    {
        Fields Fields { get; }

        int RecordCount { get; }

        bool EOF { get; }

        void MoveNext();

        void MoveFirst();

        void AddNew(object FieldList, object Values);
    }

    public interface Recordset : _Recordset
    {
    }

    public class RecordsetClass : Recordset
    {
        private readonly List<object[]> rows = new List<object[]>();
        private readonly Fields fields;
        private int position;

        public RecordsetClass()
        {
            fields = new Fields(this);
        }

        public Fields Fields
        {
            get { return fields; }
        }

        public int RecordCount
        {
            get { return rows.Count; }
        }

        public bool EOF
        {
            get { return position >= rows.Count; }
        }

        public void MoveNext()
        {
            if (EOF)
                throw new InvalidOperationException("Either BOF or EOF is True.");
            position++;
        }

        public void MoveFirst()
        {
            position = 0;
        }

        /// <summary>
        /// Adds a record and makes it current. FieldList is a field name or an array of names,
        /// Values the value or the array of values in the same order; a name not yet in Fields
        /// adds that field. A field given no value holds DBNull.
        /// </summary>
        public void AddNew(object FieldList, object Values)
        {
            object[] names = FieldList as object[] ?? new object[] { FieldList };
            object[] values = Values as object[] ?? new object[] { Values };
            if (names.Length != values.Length)
                throw new ArgumentException("FieldList and Values differ in length.");
            int[] ordinals = new int[names.Length];
            for (int i = 0; i < names.Length; i++)
                ordinals[i] = fields.Ordinal(Convert.ToString(names[i]), true);
            object[] row = new object[fields.Count];
            for (int i = 0; i < ordinals.Length; i++)
                row[ordinals[i]] = values[i];
            rows.Add(row);
            position = rows.Count - 1;
        }

        internal object GetValue(int ordinal)
        {
            if (EOF)
                throw new InvalidOperationException("Either BOF or EOF is True.");
            object[] row = rows[position];
            return ordinal < row.Length && row[ordinal] != null ? row[ordinal] : DBNull.Value;
        }
    }

    public class Fields : IEnumerable
    {
        private readonly RecordsetClass recordset;
        private readonly List<Field> items = new List<Field>();

        internal Fields(RecordsetClass recordset)
        {
            this.recordset = recordset;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>The field by name (string) or by position (number).</summary>
        public Field this[object Index]
        {
            get
            {
                string name = Index as string;
                int ordinal = name != null ? Ordinal(name, false) : Convert.ToInt32(Index);
                if (ordinal < 0 || ordinal >= items.Count)
                    throw new IndexOutOfRangeException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
                return items[ordinal];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        internal int Ordinal(string name, bool add)
        {
            int ordinal = items.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0 && add)
            {
                items.Add(new Field(recordset, name, items.Count));
                ordinal = items.Count - 1;
            }
            return ordinal;
        }
    }

    public class Field
    {
        private readonly RecordsetClass recordset;
        private readonly int ordinal;

        internal Field(RecordsetClass recordset, string name, int ordinal)
        {
            this.recordset = recordset;
            this.ordinal = ordinal;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>The field's value in the current record.</summary>
        public object Value
        {
            get { return recordset.GetValue(ordinal); }
        }
    }
}
