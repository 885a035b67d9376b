/*
 * Keeps an insertion-ordered list of key/value pairs in two parallel ArrayLists, where entry i is
 * keys[i] paired with values[i]. Lookups by key or value are linear Equals searches, and duplicate
 * keys are allowed. Adding, setting and removing single entries raise the matching event with the
 * entry's index. The enumerator walks the values by position. DbTypeEnum separately maps integer
 * type codes to CLR types.
 */
namespace Dravenex.Util {
    using System;
    using System.Collections;

    #region EventHandler

    public delegate void HashTableEventHandler(object sender, HashTableEventArgs e);

    /// <summary>
    /// For removals, Index is the position the entry held before it was removed.
    /// </summary>
    public class HashTableEventArgs : EventArgs
    {
        public int Index;
        public object Key;
        public object Value;

        public HashTableEventArgs(int index, object key, object val)
        {
            Index = index;
            Key = key;
            Value = val;
        }
    }

    #endregion EventHandler

    /// <summary>
    /// Every mutating method changes both lists at the same position so that keys and values stay
    /// aligned.
    /// </summary>
    public class HashTable : ICollection, IEnumerable
    {
        #region Public - declaration, constructor, accessors

        public event HashTableEventHandler AddElement;
        public event HashTableEventHandler RemoveElement;
        public event HashTableEventHandler SetElement;

        public HashTable()
        {
            keys = new ArrayList();
            values = new ArrayList();
        }

        /// <summary>
        /// This equals values.Count as long as the two lists stay aligned.
        /// </summary>
        public int Count => keys.Count;

        public object this[int index]
        {
            get
            {
                // An index outside 0..Count-1 returns null instead of throwing, so null can mean
                // either a missing entry or a stored null.
                return index > -1 && index < values.Count ? values[index] : null;
            }
            set
            {
                // An out-of-range set is ignored and raises no event.
                if (index > -1 && index < values.Count)
                {
                    values[index] = value;
                    if (SetElement != null)
                        SetElement(this, new HashTableEventArgs(index, keys[index], values[index]));
                }
            }
        }

        /// <summary>
        /// Only the first matching key is found. An int argument binds to the int indexer at
        /// compile time, so a boxed int key must be passed as object.
        /// </summary>
        public object this[object key]
        {
            get
            {
                var i = keys.IndexOf(key);
                return i > -1 ? values[i] : null;
            }
            set
            {
                var index = -1;
                try
                {
                    index = keys.IndexOf(key);
                    // When the key is absent, the pair is appended and AddElement fires instead of
                    // SetElement.
                    if (index == -1)
                    {
                        this.Add(key, value);
                    }
                    else
                    {
                        values[index] = value;
                        if (SetElement != null)
                            SetElement(this, new HashTableEventArgs(index, key, value));
                    }
                }
                catch (Exception e)
                {
                    string code = e.Message;
                    if (index == -1)
                        this.Add(key, value);
                }
            }
        }

        #endregion Public

        public object GetKey(int index)
        {
            if (index > -1 && index < values.Count)
            {
                return keys[index];
            }
            return null;
        }

        /// <summary>
        /// This is a reverse lookup that returns the key of the first entry whose value Equals the
        /// argument, or null if there is none.
        /// </summary>
        public object GetKey(object value)
        {
            return values.IndexOf(value) > -1 ? keys[values.IndexOf(value)] : null;
        }

        /// <summary>
        /// ToArray returns new arrays, so changing them does not change the table.
        /// </summary>
        public object[] Keys => keys.ToArray();
        public object[] Values => values.ToArray();

        /// <summary>
        /// Duplicates are not checked. The event index is the new last position, for example 3 when
        /// Count was 3.
        /// </summary>
        public void Add(object key, object value)
        {
            keys.Add(key);
            var index = values.Add(value);
            if (AddElement != null)
                AddElement(this, new HashTableEventArgs(index, key, value));
        }

        public void Add(object key)
        {
            keys.Add(key);
            var index = values.Add(null);
            if (AddElement != null)
                AddElement(this, new HashTableEventArgs(index, key, null));
        }

        /// <summary>
        /// Each element becomes a key with a null value and raises its own AddElement. A null range
        /// throws.
        /// </summary>
        public void AddRange(object[] range)
        {
            foreach (var o in range)
            {
                this.Add(o);
            }
        }

        public void Remove(object key)
        {
            var index = keys.IndexOf(key);
            object value = null;
            if (index > -1)
            {
                value = values[index];
                // The value is removed before the key so that IndexOf still finds the key's
                // position. An absent key removes nothing and raises no event.
                values.RemoveAt(keys.IndexOf(key));
            }
            keys.Remove(key);
            if (index > -1 && RemoveElement != null)
                RemoveElement(this, new HashTableEventArgs(index, key, value));
        }

        /// <summary>
        /// Later entries shift down by one. For example, removing index 1 of 3 moves entry 2 to
        /// index 1.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index > -1 && index < values.Count)
            {
                var val = values[index];
                var key = keys[index];
                values.RemoveAt(index);
                keys.RemoveAt(index);
                if (RemoveElement != null)
                    RemoveElement(this, new HashTableEventArgs(index, key, val));
            }
        }

        /// <summary>
        /// Clear raises no RemoveElement.
        /// </summary>
        public void Clear()
        {
            keys.Clear();
            values.Clear();
        }

        public object SyncRoot => this;

        public bool IsSynchronized => false;

        public IEnumerator GetEnumerator()
        {
            return new HashTableEnumerator(this);
        }

        /// <summary>
        /// Only keys are copied, not values.
        /// </summary>
        public void CopyTo(Array a, int index)
        {
            keys.CopyTo(a, index);
        }

        private ArrayList keys;
        private ArrayList values;
    }

    /// <summary>
    /// Walks the live table through the int indexer, so it yields values in insertion order.
    /// Changes made during enumeration affect what it sees. Current returns null before the first
    /// MoveNext and after the end.
    /// </summary>
    public class HashTableEnumerator : IEnumerator
    {
        private int pos;
        private HashTable hashtable;

        public HashTableEnumerator(HashTable hashtable)
        {
            pos = -1;
            this.hashtable = hashtable;
        }

        public object Current => hashtable[pos];

        public void Reset()
        {
            pos = -1;
        }

        public bool MoveNext()
        {
            pos++;
            return pos < hashtable.Count;
        }
    }

    /// <summary>
    /// The codes are mutable static fields, but GetType matches literal numbers, so reassigning a
    /// field does not change the mapping.
    /// </summary>
    public class DbTypeEnum
    {
        public static int Empty = 0;
        public static int Null = 1;
        public static int Int16 = 2;
        public static int Int32 = 3;
        public static int Single = 4;
        public static int Double = 5;
        public static int Currency = 6;
        public static int DateTime = 7;
        public static int Bstr = 8;
        public static int IDispatch = 9;
        public static int Error = 10;
        public static int Boolean = 11;
        public static int Variant = 12;
        public static int IUnknown = 13;
        public static int Decimal = 14;
        public static int UnsignedByte = 17;
        public static int Array = 8192;
        public static int ByRef = 16384;
        public static int Byte = 16;
        public static int UnsignedInt16 = 18;
        public static int UnsignedInt32 = 19;
        public static int Int64 = 20;
        public static int UnsignedInt64 = 21;
        public static int GUID = 72;
        public static int Vector = 4096;
        public static int FileTime = 64;
        public static int Bytes = 128;
        public static int AnsiString = 129;
        public static int String = 130;
        public static int Numeric = 131;
        public static int UserDefined = 132;
        public static int Date = 133;
        public static int Time = 134;
        public static int TimeStamp = 135;
        public static int VarNumeric = 139;

        public static Type GetType(int index)
        {
            switch (index)
            {
                case 2:
                    return typeof(short);
                case 3:
                    return typeof(int);
                case 4:
                    return typeof(float);
                case 5:
                    return typeof(double);
                case 6:
                    return typeof(long);
                case 7:
                    return typeof(DateTime);
                case 8:
                    return typeof(string);
                case 9:
                    return typeof(IntPtr);
                case 11:
                    return typeof(bool);
                case 12:
                    return typeof(object);
                case 13:
                    return typeof(IntPtr);
                case 14:
                    return typeof(decimal);
                case 17:
                    return typeof(byte);
                case 16:
                    return typeof(sbyte);
                case 18:
                    return typeof(ushort);
                case 19:
                    return typeof(uint);
                case 20:
                    return typeof(long);
                case 21:
                    return typeof(ulong);
                case 72:
                    return typeof(Guid);
                case 64:
                    return typeof(DateTime);
                case 128:
                    return typeof(byte[]);
                case 129:
                    return typeof(string);
                case 130:
                    return typeof(string);
                case 131:
                    return typeof(long);
                case 133:
                    return typeof(DateTime);
                case 134:
                    return typeof(DateTime);
                case 135:
                    return typeof(DateTime);
                case 139:
                    return typeof(byte[]);
                // Unlisted codes fall through to DBNull, including 0, 1, 10, 132, 4096, 8192 and
                // 16384.
                default:
                    return typeof(DBNull);
            }
        }
    }
}
