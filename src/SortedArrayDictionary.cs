/*
 * Keeps key-value pairs ordered by a comparer while giving hashed lookup: the keys sit sorted in
 * the front of an array, and a Dictionary maps each key to its value. Every change must keep the
 * two stores in step. Lookups by key go through the Dictionary, while index operations and binary
 * searches use the sorted array. Each change bumps a counter, and enumerators compare it against
 * the value they captured so they can fail on concurrent edits. The key and value list views read
 * the live stores, and a nested subclass wraps a host instance so that every overridden call runs
 * under the host's lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

internal partial class SortedArrayDictionary<TKey, TValue> : 

		
		
		
		IDictionary<TKey, TValue>, ICollection<KeyValuePair<TKey, TValue>>, IEnumerable<KeyValuePair<TKey, TValue>>, IEnumerable, IDuplicable
{
	
	/// <summary>
	/// Sorted keys live in slots 0 to this_capacity-1; the slots after that are unused spare room
	/// and are kept at default.
	/// </summary>
	private TKey[] table;

	
	/// <summary>
	/// Maps each key in the table to its value; it must hold exactly the same keys as the used part
	/// of the table.
	/// </summary>
	private Dictionary<TKey, TValue> hash_table;

	
	/// <summary>
	/// Number of stored entries, not the array length; Capacity() reports the array length.
	/// </summary>
	private int this_capacity;

	
	/// <summary>
	/// Version stamp incremented by every mutating call; enumerators capture it at creation and
	/// throw once it differs.
	/// </summary>
	private int modificationsCount;

	
	private IComparer<TKey> comparer;

	
	/// <summary>
	/// Views created lazily on first request and then reused for the life of this instance.
	/// </summary>
	private SortedArrayDictionary<TKey, TValue>.SortedKeyList keyList;

	
	private SortedArrayDictionary<TKey, TValue>.SortedValueList valueList;

	
	public SortedArrayDictionary()
	{
		table = new TKey[16];
		hash_table = new Dictionary<TKey, TValue>(16);
		comparer = Comparer<TKey>.Default;
	}

	
	/// <summary>
	/// Zero is allowed and gives an empty array; the first insert then grows it to 16 slots through
	/// EnsureCapacity.
	/// </summary>
	public SortedArrayDictionary(int capacity)
	{
		if (capacity < 0)
		{
			throw new ArgumentOutOfRangeException("capacity");
		}
		table = new TKey[capacity];
		hash_table = new Dictionary<TKey, TValue>(capacity);
		comparer = Comparer<TKey>.Default;
	}

	
	/// <summary>
	/// A null comparer leaves Comparer&lt;TKey&gt;.Default in place, so there is always a comparer
	/// for sorting and searching.
	/// </summary>
	/// <summary>
	/// An empty dictionary with room for capacity keys; a null comparer keeps the default one.
	/// </summary>
	public SortedArrayDictionary(IComparer<TKey> comparer, int capacity) : this(capacity)
	{
		if (comparer != null)
		{
			this.comparer = comparer;
		}
	}

	
	public SortedArrayDictionary(IComparer<TKey> Icomparer) : this()
	{
		if (Icomparer != null)
		{
			comparer = Icomparer;
		}
	}

	
	public SortedArrayDictionary(IDictionary<TKey, TValue> dictionary, IComparer<TKey> comparer) : this(comparer, (dictionary == null) ? 0 : dictionary.Count)
	{
		if (dictionary == null)
		{
			throw new ArgumentNullException("dictionary");
		}
		// Keys are copied in the source dictionary's order and then sorted in place; a null
		// comparer makes Array.Sort use the default ordering.
		dictionary.Keys.CopyTo(this.table, 0);
		this.hash_table = new Dictionary<TKey, TValue>(dictionary);
		Array.Sort<TKey>(this.table, comparer);
		this.this_capacity = dictionary.Count;
	}

	
	public virtual int Capacity()
	{
		return this.table.Length;
	}

	
	/// <summary>
	/// Resizes the key array while keeping the used prefix. A value below Count throws. A positive
	/// value reallocates and copies the first Count keys. Zero, which only passes the check when
	/// the dictionary is empty, resets the array to 16 slots. Asking for the current length does
	/// nothing.
	/// </summary>
	public virtual void SetCapacity(int value)
	{
		if (value != this.table.Length)
		{
			if (value < this.this_capacity)
			{
				throw new ArgumentOutOfRangeException("");
			}
			if (value > 0)
			{
				TKey[] destinationArray = new TKey[value];
				if (this.this_capacity > 0)
				{
					Array.Copy(this.table, 0, destinationArray, 0, this.this_capacity);
				}
				this.table = destinationArray;
				return;
			}
			this.table = new TKey[16];
		}
	}

	
	public virtual int Count
	{
		get
		{
            int result = this.this_capacity;
            return result;
		}
	}

	
	public virtual IList<TKey> GetKeyList()
	{
		IList<TKey> result = this.GetKeyListView();
		return result;
	}

	
	ICollection<TKey> IDictionary<TKey, TValue>.Keys
	{
		get
		{
			IList<TKey> result = this.GetKeyListView();
			return result;
		}
	}

	
	public virtual IList<TValue> GetValueList()
	{
		IList<TValue> result = this.GetValueListView();
		return result;
	}

	
	ICollection<TValue> IDictionary<TKey, TValue>.Values
	{
		get
		{
			IList<TValue> result = this.GetValueListView();
			return result;
		}
	}

	
	public virtual bool IsReadOnly
	{
		get
		{
			return false;
		}
	}

	
	public virtual bool IsFixedSize()
	{
		return false;
	}

	
	public virtual bool IsSynchronized()
	{
		return false;
	}

	
	public virtual object SyncRoot()
	{
		return this;
	}

	
	/// <summary>
	/// The getter reads the Dictionary directly, so a missing key throws KeyNotFoundException. The
	/// setter replaces the value in place when the key exists, which leaves the sorted array alone;
	/// otherwise it inserts through Add.
	/// </summary>
	public virtual TValue this[TKey key]
	{
		get
		{
			TValue result = this.hash_table[key];
			return result;
		}
		set
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			if (this.hash_table.ContainsKey(key))
			{
				this.hash_table[key] = value;
			}
			else
			{
				this.Add(key, value);
			}
			this.modificationsCount++;
		}
	}

	
	/// <summary>
	/// Returns a wrapper that locks on list.SyncRoot() around each overridden call; the wrapper and
	/// the original share state through the host reference.
	/// </summary>
	public static SortedArrayDictionary<TKey, TValue> Synchronized(SortedArrayDictionary<TKey, TValue> list)
	{
		if (list == null)
		{
			throw new ArgumentNullException("list");
		}
		SortedArrayDictionary<TKey, TValue>.SynchronizedSortedArrayDictionary result = new SortedArrayDictionary<TKey, TValue>.SynchronizedSortedArrayDictionary(list);
		return result;
	}

	
	/// <summary>
	/// Duplicates are rejected through the hash table before the search, so the binary search is
	/// expected to miss. Its negative result is the complement of the insertion point. Example:
	/// with keys [2,5,9], adding 7 makes the search return -3, and ~(-3)=2, so 7 goes to index 2
	/// and 9 shifts to index 3.
	/// </summary>
	public virtual void Add(TKey key, TValue value)
	{
		if (key == null)
		{
			throw new ArgumentNullException("key");
		}
		if (this.hash_table.ContainsKey(key))
		{
			throw new ArgumentException("key");
		}
		int num = Array.BinarySearch<TKey>(this.table, 0, this.this_capacity, key, this.comparer);
        
        int index;
		index = ~num;
		this.Insert(index, key, value);
	}

	
	public virtual void Add(KeyValuePair<TKey, TValue> item)
	{
		this.Add(item.Key, item.Value);
	}

	
	/// <summary>
	/// Drops both stores and starts over at 16 slots; the stamp is bumped so open enumerators fail.
	/// </summary>
	public virtual void Clear()
	{
		this.modificationsCount++;
		this.this_capacity = 0;
		this.table = new TKey[16];
		this.hash_table = new Dictionary<TKey, TValue>(16);
	}

	
	/// <summary>
	/// Shallow copy: the key array and the Dictionary are new, but keys and values are the same
	/// references. The comparer and modification stamp carry over.
	/// </summary>
	public virtual object Clone()
	{
		SortedArrayDictionary<TKey, TValue> sortedList = new SortedArrayDictionary<TKey, TValue>(this.this_capacity);
		Array.Copy(this.table, 0, sortedList.table, 0, this.this_capacity);

		sortedList.hash_table = new Dictionary<TKey, TValue>(this.hash_table);
		sortedList.this_capacity = this.this_capacity;
		sortedList.modificationsCount = this.modificationsCount;
		sortedList.comparer = this.comparer;
		return sortedList;
	}

    /// <summary>
    /// Builds the copy by adding keys in index order, cloning each value through IDuplicable. Every
    /// value must be non-null and implement IDuplicable, or the cast or the Clone call throws.
    /// </summary>
    public SortedArrayDictionary<TKey, TValue> DeepCopy()
    {
        int this_capacity = this.Count;
        SortedArrayDictionary<TKey, TValue> sortedList = new SortedArrayDictionary<TKey, TValue>(this_capacity + 1);
        for (int i =0; i < this_capacity; i++)
        {
            TValue en = GetValueAt(i);
            en = (TValue)((IDuplicable)en).Clone();
            sortedList.Add(GetKeyAt(i), en);
        }

        return sortedList;
    }

    public virtual bool HasKey(TKey key)
	{
		bool result = this.hash_table.ContainsKey(key);
		return result;
	}

	
	public virtual bool ContainsKey(TKey key)
	{
		bool result = this.hash_table.ContainsKey(key);
		return result;
	}

	
	public virtual bool ContainsValue(TValue value)
	{
		bool result = this.hash_table.ContainsValue(value);
		return result;
	}

	
	/// <summary>
	/// True only when the key exists and the stored value equals item.Value, checked with
	/// the default equality comparer of TValue.
	/// </summary>
	public virtual bool Contains(KeyValuePair<TKey, TValue> item)
	{
		bool result = false;
		if (this.ContainsKey(item.Key))
		{
			result = EqualityComparer<TValue>.Default.Equals(item.Value, this[item.Key]);
		}
		return result;
	}

	
	/// <summary>
	/// Writes the pairs in sorted key order starting at arrayIndex. Example: with Count 3, a
	/// 5-element array accepts arrayIndex 2 (5-2=3) but arrayIndex 3 throws ArgumentException.
	/// </summary>
	public virtual void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
	{
		if (array == null)
		{
			throw new ArgumentNullException("array");
		}
		if (array.Rank != 1)
		{
			throw new ArgumentException();
		}
		if (arrayIndex < 0)
		{
			throw new ArgumentOutOfRangeException("arrayIndex");
		}
		if (array.Length - arrayIndex < this.Count)
		{
			throw new ArgumentException();
		}
        for (int i = 0; i < Count; i++)
        {
            TKey key = this.table[i];
            KeyValuePair<TKey, TValue> keyValuePair = new KeyValuePair<TKey, TValue>(key, this.hash_table[key]);
            array.SetValue(keyValuePair, i + arrayIndex);
        } 
	}

	
	/// <summary>
	/// Resolves the key at the sorted position, then fetches its value from the Dictionary.
	/// </summary>
	public virtual TValue GetValueAt(int index)
	{
		if (index < 0 || index >= this.this_capacity)
		{
			throw new ArgumentOutOfRangeException("");
		}
		TValue result = this.hash_table[this.table[index]];
		return result;
	}

	
	public virtual TKey GetKeyAt(int index)
	{
		if (index < 0 || index >= this.this_capacity)
		{
			throw new ArgumentOutOfRangeException("");
		}
		TKey result = this.table[index];
		return result;
	}

	
	public virtual IList<TKey> GetKeyListView()
	{
		if (this.keyList == null)
		{
			this.keyList = new SortedArrayDictionary<TKey, TValue>.SortedKeyList(this);
		}
		return this.keyList;
	}

	
	/// <summary>
	/// After the first call, each call refreshes the cached view's value snapshot so its IndexOf
	/// and CopyTo reflect the current contents.
	/// </summary>
	public virtual IList<TValue> GetValueListView()
	{
		if (this.valueList == null)
		{
			this.valueList = new SortedArrayDictionary<TKey, TValue>.SortedValueList(this);
		}
		else
		{
			this.valueList.UpdateValues();
		}
		return this.valueList;
	}

	
	/// <summary>
	/// Searches only the used prefix, so the spare default slots never affect the result; a miss
	/// returns -1 instead of the complement.
	/// </summary>
	public virtual int IndexOfKey(TKey key)
	{
		if (key == null)
		{
			throw new ArgumentNullException("key");
		}
		
		int num = Array.BinarySearch<TKey>(this.table, 0, this.this_capacity, key, this.comparer);
		int result;
		if (num < 0)
		{
			result = -1;
			return result;
		}
		result = num;
		return result;
	}

	
	/// <summary>
	/// Scans the Dictionary in its own order, not in sorted order. It takes the first entry whose
	/// value matches, then finds that key's position with a linear search of the table, so among
	/// equal values the index returned is not necessarily the lowest.
	/// </summary>
	public virtual int IndexOfValue(TValue value)
	{
		IEnumerator<KeyValuePair<TKey, TValue>> enumerator = this.hash_table.GetEnumerator();
		enumerator.Reset();
		while (enumerator.MoveNext())
		{
			if (EqualityComparer<TValue>.Default.Equals(enumerator.Current.Value, value))
			{
				TKey key = enumerator.Current.Key;
				int result = Array.IndexOf(this.table, key, 0, this.this_capacity);
				return result;
			}
		}
		return -1;
	}

	
	/// <summary>
	/// Count is decremented first, so this_capacity - index is the number of keys after the removed
	/// one. Example: with 4 keys and index 1, Count becomes 3 and keys 2 and 3 shift down to 1 and
	/// 2. The vacated last slot is then reset to default.
	/// </summary>
	public virtual void RemoveAt2(int index)
	{
		if (index < 0 || index >= this.this_capacity)
		{
			throw new ArgumentOutOfRangeException("");
		}
		this.this_capacity--;
		
		TKey key = this.table[index];
		
		if (index < this.this_capacity)
		{
			Array.Copy(this.table, index + 1, this.table, index, this.this_capacity - index);
		}
		this.table[this.this_capacity] = default(TKey);
		this.hash_table.Remove(key);
		this.modificationsCount++;
	}

	
	public virtual bool Remove(TKey key)
	{
		int num = this.IndexOfKey(key);
		bool result = false;
		if (num >= 0)
		{
			this.RemoveAt2(num);
			result = true;
		}
		return result;
	}

	
	/// <summary>
	/// Removes only when both the key and an equal value are present.
	/// </summary>
	public virtual bool Remove(KeyValuePair<TKey, TValue> item)
	{
		bool result = false;
		if (this.Contains(item))
		{
			if (EqualityComparer<TValue>.Default.Equals(item.Value, this[item.Key]))
			{
				this.Remove(item.Key);
				result = true;
			}
		}
		return result;
	}

	
	/// <summary>
	/// Replaces the value for the key at that position; the key order is unchanged.
	/// </summary>
	public virtual void SetValueAt(int index, TValue value)
	{
		if (index < 0 || index >= this.this_capacity)
		{
			throw new ArgumentOutOfRangeException("");
		}
		TKey key = this.table[index];
		this.hash_table[key] = value;
		this.modificationsCount++;
	}

	
	/// <summary>
	/// Shrinks the array to Count; an empty dictionary falls back to a 16-slot array through
	/// SetCapacity.
	/// </summary>
	public virtual void TrimToSize()
	{
		this.SetCapacity(this.Count);
	}

	
	/// <summary>
	/// Enumerates positions 0 to Count-1 as fixed when the enumerator is created.
	/// </summary>
	public virtual IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
	{
		SortedArrayDictionary<TKey, TValue>.SortedEntryEnumerator result = new SortedArrayDictionary<TKey, TValue>.SortedEntryEnumerator(this, 0, this.Count);

		return result;
	}

	
	IEnumerator IEnumerable.GetEnumerator()
	{
		IEnumerator<KeyValuePair<TKey, TValue>> result = this.GetEnumerator();

		return result;
	}

	
	/// <summary>
	/// Performs two lookups through virtual members, so on the synchronized wrapper each lookup
	/// takes the lock separately.
	/// </summary>
	public virtual bool TryGetValue(TKey key, out TValue value)
	{
		bool result = false;
		if (this.ContainsKey(key))
		{
			value = this[key];
			result = true;
		}
		else
		{
			value = default(TValue);
		}
		return result;
	}

	
	/// <summary>
	/// Grows the array before shifting when it is full. It then moves keys at index and beyond one
	/// slot right, so the array stays sorted. The key and value are written to both stores before
	/// Count and the stamp are bumped.
	/// </summary>
	private void Insert(int index, TKey key, TValue value)
	{
		if (this.this_capacity == this.table.Length)
		{
            this.EnsureCapacity(this.this_capacity + 1);
		}

		if(index < this.this_capacity)
		{
			Array.Copy(this.table, index, this.table, index + 1, this.this_capacity - index);
		}

		this.table[index] = key;
		this.hash_table[key] = value;
		this.this_capacity++;
		this.modificationsCount++;
	}

	
	/// <summary>
	/// Doubles the array length, or uses 16 when the array is empty, but never less than min.
	/// Example: a full 16-slot array grows to 32.
	/// </summary>
	private void EnsureCapacity(int min)
	{
		int num = (this.table.Length == 0) ? 16 : (this.table.Length * 2);
        
        if (num < min)
		{
			num = min;
		}
		 
		this.SetCapacity(num);
	}

	
	/// <summary>
	/// Read-only list view of the sorted keys that reads the owner's live array; every mutator
	/// throws NotSupportedException.
	/// </summary>
	private sealed class SortedKeyList : IList<TKey>, ICollection<TKey>, IEnumerable<TKey>, IEnumerable
	{
		
		private SortedArrayDictionary<TKey, TValue> sorted_list;

		
		internal SortedKeyList(SortedArrayDictionary<TKey, TValue> sorted_list)
		{
			this.sorted_list = sorted_list;
		}

		
		public int Count
		{
			get
			{
			    int result = this.sorted_list.this_capacity;
				return result;
			}
		}

		
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		
		public bool IsFixedSize()
		{
			return true;
		}

		
		public bool IsSynchronized()
		{
			bool result = this.sorted_list.IsSynchronized();
			return result;
		}

		
		public object SyncRoot()
		{
			SortedArrayDictionary<TKey, TValue> sortedList = this.sorted_list;
            object result = sortedList.SyncRoot();
			return result;
		}

		
		public void Add(TKey item)
		{
			throw new NotSupportedException();
		}

		
		public void Clear()
		{
			throw new NotSupportedException();
		}

		
		public bool Contains(TKey item)
		{
			bool result = this.sorted_list.HasKey(item);
			return result;
		}

		
		/// <summary>
		/// Copies straight from the owner's array, so the keys come out sorted.
		/// </summary>
		public void CopyTo(TKey[] array, int index)
		{
			if (array != null && array.Rank != 1)
			{
				throw new ArgumentException();
			}
			Array.Copy(this.sorted_list.table, 0, array, index, this.sorted_list.Count);
		}

		
		public void Insert(int index, TKey value)
		{
			throw new NotSupportedException();
		}

		
		public TKey this[int index]
		{
			get
			{
				TKey result = this.sorted_list.GetKeyAt(index);
				return result;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		
		/// <summary>
		/// Yields live slots without a stamp check, so changes made during iteration are not
		/// detected here.
		/// </summary>
		public IEnumerator<TKey> GetEnumerator()
		{
			for (int index = 0; index < this.sorted_list.this_capacity; index++)
			{
				yield return this.sorted_list.table[index];
			}
		}

		
		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerator<TKey> result = this.GetEnumerator();

			return result;
		}

		
		/// <summary>
		/// Binary search with the owner's comparer; a miss returns -1.
		/// </summary>
		public int IndexOf(TKey item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			int num = Array.BinarySearch<TKey>(this.sorted_list.table, 0, this.sorted_list.Count, item, this.sorted_list.comparer);

			int result;
			if (num >= 0)
			{
				result = num;
				return result;
			}
			result = -1;
			return result;
		}

		
		public bool Remove(TKey item)
		{
			throw new NotSupportedException();
		}

		
		public void RemoveAt(int index)
		{
			throw new NotSupportedException();
		}
	}

	
	/// <summary>
	/// Walks a fixed range of positions in the owner. Each step reads the key from the sorted array
	/// and its value from the Dictionary.
	/// </summary>
	private sealed class SortedEntryEnumerator : IEnumerator<KeyValuePair<TKey, TValue>>, IEnumerator, IDisposable, IDuplicable
	{
		
		private SortedArrayDictionary<TKey, TValue> sorted_list;

		
		private TKey current_key;

		
		private TValue current_value;

		
		private int position;

		
		private int start;

		
		private int end;

		
		private int stamp;

		
		private bool has_current;

		
		private bool is_disposed;

		
		/// <summary>
		/// The range end is fixed as start+count. The stamp taken here is checked by MoveNext,
		/// Reset and the GetCurrent methods.
		/// </summary>
		internal SortedEntryEnumerator(SortedArrayDictionary<TKey, TValue> l, int start, int count)
		{
			this.sorted_list = l;
			this.position = start;
            this.start = start;
			this.end = start + count;
            this.stamp = l.modificationsCount;
			this.has_current = false;
		}

		
		public object Clone()
		{
			object result = this.MemberwiseClone();
			return result;
		}

		
		public TKey GetCurrentKey()
		{
			if (this.stamp != this.sorted_list.modificationsCount)
			{
				throw new InvalidOperationException();
			}
			if (!this.has_current)
			{
				throw new InvalidOperationException();
			}
			return this.current_key;
		}

		
		/// <summary>
		/// On reaching the end, clears the current entry and keeps returning false; has_current
		/// guards Current until the first successful move.
		/// </summary>
		public bool MoveNext()
		{
			if (this.stamp != this.sorted_list.modificationsCount)
			{
				throw new InvalidOperationException();
			}
			if (this.position >= this.end)
			{
				this.current_key = default(TKey);
				this.current_value = default(TValue);
				this.has_current = false;
				return false;
			}
			this.current_key = this.sorted_list.table[this.position];
			this.current_value = this.sorted_list.hash_table[this.current_key];
			this.position++;
			this.has_current = true;
			return true;
		}

		
		/// <summary>
		/// Does not check the stamp, so it still returns the pair captured by the last MoveNext
		/// after the owner changes.
		/// </summary>
		public KeyValuePair<TKey, TValue> Current
		{
			get
			{
				if (!this.has_current)
				{
					throw new InvalidOperationException();
				}
				
				TKey key = this.current_key;
			    
				KeyValuePair<TKey, TValue> result = new KeyValuePair<TKey, TValue>(key, this.current_value);
				return result;
			}
		}

		
		public TValue GetCurrentValue()
		{
			if (this.stamp != this.sorted_list.modificationsCount)
			{
				throw new InvalidOperationException();
			}
			if (!this.has_current)
			{
				throw new InvalidOperationException();
			}
			return this.current_value;
		}

		
		public void Reset()
		{
			if (this.stamp != this.sorted_list.modificationsCount)
			{
				throw new InvalidOperationException();
			}
			this.position = this.start;
			this.has_current = false;
			this.current_key = default(TKey);
			this.current_value = default(TValue);
		}

		
		/// <summary>
		/// Repeated calls return early after the first disposal.
		/// </summary>
		public void Dispose()
		{
			if (this.is_disposed)
			{
				return;
			}
			this.is_disposed = true;
			this.sorted_list = null;
			this.has_current = false;
		}

		
		object IEnumerator.Current
		{
			get
			{
				KeyValuePair<TKey, TValue> result = this.Current;
				return result;
			}
		}
	}

	
	/// <summary>
	/// List view of the values in key order. The indexer and enumerator read the owner live;
	/// IndexOf and CopyTo take a new values snapshot with UpdateValues first.
	/// </summary>
	private sealed class SortedValueList : IList<TValue>, ICollection<TValue>, IEnumerable<TValue>, IEnumerable
	{
		
		private SortedArrayDictionary<TKey, TValue> sorted_list;

		
		private TValue[] values;

		
		internal SortedValueList(SortedArrayDictionary<TKey, TValue> sorted_list)
		{
			this.sorted_list = sorted_list;
			this.UpdateValues();
		}

		
		/// <summary>
		/// Dictionary enumerates Keys and Values in matching order, so copying both and sorting the
		/// key array with the values as companions puts the values in sorted key order.
		/// </summary>
		public void UpdateValues()
		{
			int count = this.sorted_list.Count;
			this.values = new TValue[count];
			this.sorted_list.hash_table.Values.CopyTo(this.values, 0);
			TKey[] items = new TKey[count];
			this.sorted_list.hash_table.Keys.CopyTo(items, 0);
			Array.Sort<TKey, TValue>(items, this.values, this.sorted_list.comparer);
		}

		
		public int Count
		{
			get
			{
                int result = this.sorted_list.this_capacity;
				return result;
			}
		}

		
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		
		public bool IsFixedSize()
		{
			return true;
		}

		
		public bool IsSynchronized()
		{
			bool result = this.sorted_list.IsSynchronized();
			return result;
		}

		
		public object SyncRoot()
		{
			object syncRoot = this.sorted_list.SyncRoot();
			return syncRoot;
		}

		
		public void Add(TValue item)
		{
			throw new NotSupportedException();
		}

		
		public void Clear()
		{
			throw new NotSupportedException();
		}

		
		public bool Contains(TValue item)
		{
			bool result = this.sorted_list.ContainsValue(item);
			return result;
		}

		
		public void CopyTo(TValue[] array, int index)
		{
			if (array != null && array.Rank != 1)
			{
				throw new ArgumentException();
			}
			this.UpdateValues();
			Array.Copy(this.values, 0, array, index, this.sorted_list.Count);
		}

		
		public void Insert(int index, TValue value)
		{
			throw new NotSupportedException();
		}

		
		/// <summary>
		/// The setter writes through to the owner but does not refresh the values snapshot; the
		/// owner's GetValueListView does that.
		/// </summary>
		public TValue this[int index]
		{
			get
			{
				TValue result = this.sorted_list.GetValueAt(index);
				return result;
			}
			set
			{
				SortedArrayDictionary<TKey, TValue> sortedList = this.sorted_list;
				int i = index;
				TValue current_value = value;
				sortedList.SetValueAt(i, current_value);
			}
		}

		
		public IEnumerator<TValue> GetEnumerator()
		{
			TKey[] keys = this.sorted_list.table;
			for (int index = 0; index < this.sorted_list.this_capacity; index++)
			{
				yield return this.sorted_list.hash_table[keys[index]];
			}
		}

		
		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerator<TValue> result = this.GetEnumerator();
			return result;
		}

		
		public int IndexOf(TValue item)
		{
			this.UpdateValues();
			int result = Array.IndexOf<TValue>(this.values, item, 0, this.sorted_list.Count);
			return result;
		}

		
		public bool Remove(TValue item)
		{
			throw new NotSupportedException();
		}

		
		public void RemoveAt(int index)
		{
			throw new NotSupportedException();
		}
	}

	
	/// <summary>
	/// Every override takes the host's SyncRoot lock, then delegates to the host. Inherited members
	/// that call virtual members, such as Add(KeyValuePair), Contains and TryGetValue, reach the
	/// host through these overrides.
	/// </summary>
	private sealed class SynchronizedSortedArrayDictionary : SortedArrayDictionary<TKey, TValue>
	{
		
		private SortedArrayDictionary<TKey, TValue> host;

		
		private object _root;

		
		internal SynchronizedSortedArrayDictionary(SortedArrayDictionary<TKey, TValue> host)
		{
			// _root is the object returned by host.SyncRoot(), so any code that locks the host's
			// SyncRoot shares this lock.
			this._root = host.SyncRoot();

			this.host = host;
		}

		public override int Capacity()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				int result = this.host.Capacity();
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override void SetCapacity(int value)
		{
			lock (this._root)
			{
				this.host.SetCapacity(value);
			}
		}

		public override int Count
		{
			get
			{
				object obj = this._root;
				bool lockTaken = false;
				try
				{
					Monitor.Enter(obj, ref lockTaken);
					
					int count = this.host.Count;

					return count;
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(obj);
					}
				}
			}
		}

		public override object SyncRoot()
		{
			return this._root;
		}

		public override bool IsReadOnly
		{
			get
			{
				object obj = this._root;
				bool lockTaken = false;
				try
				{
					Monitor.Enter(obj, ref lockTaken);
					
					bool isReadOnly = this.host.IsReadOnly;

					return isReadOnly;
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(obj);
					}
				}
			}
		}

		public override bool IsFixedSize()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
                
                bool result = this.host.IsFixedSize();

				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override bool IsSynchronized()
		{
			return true;
		}

		public override TValue this[TKey key]
		{
			get
			{
				object obj = this._root;
				bool lockTaken = false;
				try
				{
					Monitor.Enter(obj, ref lockTaken);
					
					TValue result = this.host[key];
					return result;
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(obj);
					}
				}
			}
			set
			{
				object obj = this._root;
				bool lockTaken = false;
				try
				{
					Monitor.Enter(obj, ref lockTaken);
					
					this.host[key] = value;
					return;
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(obj);
					}
				}
			}
		}

		public override void Add(TKey key, TValue value)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				this.host.Add(key, value);
				return;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override void Clear()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				this.host.Clear();
				return;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override object Clone()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				object result = this.host.Clone();

				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override bool HasKey(TKey key)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				bool result = this.host.HasKey(key);
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override bool ContainsKey(TKey key)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				bool result = this.host.ContainsKey(key);
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override bool ContainsValue(TValue value)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				bool result = this.host.ContainsValue(value);
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				this.host.CopyTo(array, arrayIndex);
				return;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override TValue GetValueAt(int index)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				TValue result = this.host.GetValueAt(index);
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		/// <summary>
		/// The lock covers only the creation of the enumerator; the iteration that follows runs
		/// outside it.
		/// </summary>
		public override IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				IEnumerator<KeyValuePair<TKey, TValue>> enumerator = this.host.GetEnumerator();

				return enumerator;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override TKey GetKeyAt(int index)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				TKey result = this.host.GetKeyAt(index);
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		/// <summary>
		/// The returned view is the host's own, and calls made on it later are not locked by this
		/// wrapper.
		/// </summary>
		public override IList<TKey> GetKeyListView()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				IList<TKey> result = this.host.GetKeyListView();
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override IList<TValue> GetValueListView()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				IList<TValue> result = this.host.GetValueListView();
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override int IndexOfKey(TKey key)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				int result = this.host.IndexOfKey(key);

				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override int IndexOfValue(TValue value)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				int result = this.host.IndexOfValue(value);
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override void RemoveAt2(int index)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				this.host.RemoveAt2(index);
				return;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override bool Remove(TKey key)
		{
			bool result = false;

            // Takes the same lock as the other overrides; the host's Remove resolves the index and
            // calls its own RemoveAt2, so the host call does not go through this wrapper's
            // RemoveAt2 override.
            lock (this._root)
            {
                result = this.host.Remove(key);
            }

            return result;
		}

		public override bool Remove(KeyValuePair<TKey, TValue> item)
		{
			bool result = false;

			lock (this._root)
			{
				result = this.host.Remove(item);
			}

			return result;
		}

		public override void SetValueAt(int index, TValue value)
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				this.host.SetValueAt(index, value);
				return;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		public override void TrimToSize()
		{
			object obj = this._root;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				
				this.host.TrimToSize();
				return;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}
	}
}
