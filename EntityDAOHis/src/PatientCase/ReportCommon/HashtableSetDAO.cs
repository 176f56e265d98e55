/*
 * Wraps a Hashtable so callers can add, look up, remove and test entries by key, and walk the
 * keys. There are two ways to walk them: the key enumerator handed out by GetEnumerator, or this
 * object's own MoveNext/Current/Reset cursor. The value enumerator and the key enumerator come
 * straight from the Hashtable and do not use the cursor.
 */
using System;
using System.Collections;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    public class HashtableSetDAO : IEnumerable, IEnumerator
	{
		//异常信息：MoveNext操作
		private const string INVALID_RECORD="MoveNext Error!";

		/// <summary>
		/// Reset sets this to -1, so the first MoveNext moves it to 0, the first key.
		/// </summary>
		private int index;//索引，第几次有访问MoveNext方法
		public int Count { get { return ht.Count;}}//添加对象的个数
		public bool IsSynchronized { get { return ht.IsSynchronized; } }
		public object SyncRoot { get { return ht.SyncRoot; } }
		private Hashtable ht = null; //容器
        /// <summary>
        /// 初使化Hashtable容器
        /// </summary>
        public HashtableSetDAO(int icapacity)
        {
            ht = new Hashtable(icapacity);
        }

        /// <summary>
        /// Hashtable's indexer returns null for a key that is not present, so a missing key and a
        /// stored null look the same here.
        /// </summary>
        public object Value(object O)
        {
            return ht[O];
        }

        /// <summary>
        /// 添加。
        /// </summary>
        public void Add(object Key, object Value)
        {
            // Hashtable.Add throws ArgumentException when the key is already present.
            ht.Add(Key, Value);
        }

        /// <summary>
        /// 移除，按键
        /// </summary>
        public void Remove(object O)
        {
            ht.Remove(O);
        }

        /// <summary>
        /// 是否存在，按键。
        /// </summary>
        public bool Contains(object O)
        {
            return ht.ContainsKey(O);
        }

        public void Clear()
        {
            ht.Clear();
        }

        public void CopyTo(Array array, int index)
        {
            // Only the keys are copied into the array, not the values.
            ht.Keys.CopyTo(array,index);
        }

        /// <summary>
        /// GetEnumerator
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Reset rewinds this object's own cursor, but the returned key enumerator keeps its
            // own position and never reads index.
            Reset();
            return ht.Keys.GetEnumerator();
        }
        /// <summary>
        /// 值迭代器
        /// </summary>
        public IEnumerator GetValueEnumeratoer()
        {
            return ht.Values.GetEnumerator();
        }
		#region Implementation of IEnumerator
        /// <summary>
        /// MoveNext，移动到下一条
        /// </summary>
        public bool MoveNext()
		{
		// With two keys, calls after Reset return true (0), true (1), then false (2).
		return (++index)<ht.Count;
		}

        public object Current
		{
			get
			{
				if(-1==index)throw new InvalidOperationException(INVALID_RECORD);
				// The index selects the key at that position in the hashtable's keys.
				if(index<ht.Count)
				{
					// All keys are copied on each read, so position N follows the current ht.Keys
					// order and the cost grows with Count.
					object[] keys = new object[ht.Count];
					ht.Keys.CopyTo(keys, 0);
					return keys[index];
				}
				// Once MoveNext has passed the end, Current yields null rather than throwing.
				return null;
			}
		}

		/// <summary>
		/// 重置
		/// </summary>
		public void Reset()
		{
			index = -1;
		}
		#endregion		
	}
}
