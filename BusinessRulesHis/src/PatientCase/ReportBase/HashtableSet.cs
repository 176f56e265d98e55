/*
 * A keyed set over a private Hashtable: Add, Remove, Contains, Value and Clear forward to the
 * table, and enumeration yields keys, not values. GetEnumerator resets the class's own index but
 * then returns the Hashtable's key enumerator, so foreach never goes through this class's MoveNext
 * or Current. Those two walk the keys by position using the index field, copying every key each
 * time Current is read.
 */
using System;
using System.Collections;

namespace BusinessRules.His.PatientCase.ReportBase
{
    /// <summary> HashtableSet provides an easy to use Set by abstracting
    /// the complexities of the Hashtable class away.
    /// </summary>
    public class HashtableSet : IEnumerable, IEnumerator
    {
        private const String INVALID_RECORD = "MoveNext Error!";

        private Hashtable ht = null;
        /// <summary>
        /// This is the cursor position for MoveNext and Current. Reset sets it to -1, and before
        /// the first Reset it holds 0.
        /// </summary>
        private int index;
        /// <returns> Returns the count of items in the collection.
        /// </returns>
        public int Count
        { get { return ht.Count; } }
        public Boolean IsSynchronized { get { return ht.IsSynchronized; } }
        public Object SyncRoot { get { return ht.SyncRoot; } }

        public HashtableSet(int icapacity)
        {
            ht = new Hashtable(icapacity);
        }
        public Object Value(Object O)
        {
            // This returns null when the key is absent.
            return ht[O];
        }
        public void Add(Object Key, Object Value)
        {
            // Hashtable.Add throws ArgumentException on a duplicate key and ArgumentNullException
            // on a null key.
            ht.Add(Key, Value);
        }
        public void Remove(Object O)
        {
            ht.Remove(O);
        }
        public Boolean Contains(Object O)
        {
            return ht.ContainsKey(O);
        }
        public void Clear()
        {
            ht.Clear();
        }
        public void CopyTo(Array array, int index)
        {
            // Only the keys are copied, not the values.
            ht.Keys.CopyTo(array, index);
        }

        #region IEnumerable members
        public IEnumerator GetEnumerator()
        {
            Reset();
            return ht.Keys.GetEnumerator();
        }
        public IEnumerator GetValueEnumeratoer()
        { return ht.Values.GetEnumerator(); }
        #endregion
        #region IEnumerator members

        /// <summary>
        /// MoveNext increments the index before comparing. With 3 keys, calls after Reset return
        /// true at indexes 0, 1 and 2, then false at 3, leaving the index at 3.
        /// </summary>
        public Boolean MoveNext()
        { return (++index < ht.Count); }
        public Object Current
        {
            get
            {
                if (-1 == index)
                { throw new InvalidOperationException(INVALID_RECORD); }
                // The current index selects the key at that position in the hashtable's keys.
                if (index < ht.Count)
                {
                    // Every read allocates an array and copies the whole key collection into it.
                    Object[] keys = new Object[ht.Count];
                    ht.Keys.CopyTo(keys, 0);
                    return keys[index];
                }
                // Past the end, when the index is Count or more, null is returned rather than an
                // exception thrown.
                return null;
            }
        }
        public void Reset()
        { index = -1; }

        #endregion
    }
}
