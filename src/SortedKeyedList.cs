/*
 * Keeps key-value pairs in comparer order: the first size slots of the keys array stay sorted and
 * are searched with Array.BinarySearch, while a Dictionary maps each key to its value. A new key
 * goes in at the complement of a failed binary search. Every change bumps version, so any
 * SortedEnumerator created earlier throws on its next move or read. KeyList and ValueList are live
 * views that read through to the owner. SynchronizedSortedList forwards each call to an inner list
 * while holding that list's SyncRoot.
 */
#pragma warning disable 1591

#pragma warning disable 0109
#pragma warning disable 1591

internal partial class SortedKeyedList : System.Collections.IDictionary, System.Collections.ICollection, System.Collections.IEnumerable, IDuplicable
{
	/// <summary>
	/// Read-only view of the owner's sorted keys; every mutating member throws
	/// NotSupportedException, and reads go straight to the owner, so the view follows later
	/// changes.
	/// </summary>
	private sealed class KeyList : System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		private SortedKeyedList list;

		internal KeyList(SortedKeyedList owner)
		{
			list = owner;
		}

		public int Count
		{
			get
			{
				return list.size;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return true;
			}

		}

		public bool IsSynchronized
		{
			get
			{
				return list.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				return list.SyncRoot;
			}
		}

		public int Add(object value)
		{
			throw new System.NotSupportedException();
		}

		public void Clear()
		{
			throw new System.NotSupportedException();
		}

		public bool Contains(object key)
		{
			// Проверяем Null
			if (key == null)
			{
				// Null is answered here because the owner's Dictionary lookup throws
				// ArgumentNullException for a null key.
				return false;
			}

			return list.Contains(key);
		}

		public void CopyTo(System.Array array, int index)
		{
			if (array != null)
			{
				if (array.Rank != 1)
				{
					throw new System.ArgumentException();
				}

			}

			// Не используем Try/Catch, впишемся в стандартные Throw's (Stack Trace etc)
			// ArgumentOutOfRange, ArgumentNull, ArgumentException, ArrayTypeMismatch, InvalidCast
			System.Array.Copy(list.keys, 0, array, index, list.Count);
		}

		public void Insert(int index, object value)
		{
			throw new System.NotSupportedException();
		}

		public object this[int index]
		{
			get
			{
				return list.GetKey(index);
			}
			set
			{
				throw new System.NotSupportedException();
			}

		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new SortedEnumerator(list, 0, list.Count, 1);
		}

		//
		// Implements IList.IndexOf
		//
		public int IndexOf(object key)
		{
			// Двоичный поиск
			if (key == null) 
			{
				throw new System.ArgumentNullException(StringLookup.Get(-1029510994));
			}

			// Searches only the first Count slots with the owner's comparer, so a key is found
			// only if the array is sorted by that comparer; for keys 1, 3, 5 and key 4,
			// BinarySearch returns ~2, which is negative and becomes -1.
			int index = System.Array.BinarySearch(list.keys, 0, list.Count, key, list.comparer);
			if (index >= 0) 
			{
				return index;
			}
			else
			{
				return -1;
			}
		}

		public void Remove(object value)
		{
			throw new System.NotSupportedException();
		}

		public void RemoveAt(int index)
		{
			throw new System.NotSupportedException();
		}
	}

	/// <summary>
	/// Walks the owner's key slots from startIndex up to but excluding endIndex, reading each value
	/// from the owner's Dictionary; kind 1 yields keys, 2 yields values and any other kind yields
	/// DictionaryEntry items.
	/// </summary>
	private sealed class SortedEnumerator : System.Collections.IDictionaryEnumerator, System.Collections.IEnumerator, IDuplicable
	{
		private SortedKeyedList list;
		private object key;
		private object value;
		private int index;
		private int startIndex;
		private int endIndex;
		private int version;
		private bool current;
		private int kind;

		/// <summary>
		/// A copy at the same position over the same list.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		internal SortedEnumerator(SortedKeyedList owner, int index, int count, int kind)
		{
			list = owner;
			this.index = index;
			startIndex = index;
			endIndex = index + count;
			// The version snapshot makes every later change to the owner invalidate this
			// enumerator.
			version = owner.version;
			this.kind = kind;
			current = false;
		}

		public object Key
		{
			get
			{
				if (version != list.version)
				{
					throw new System.InvalidOperationException();
				}

				if (!current)
				{
					throw new System.InvalidOperationException();
				}

				return key;
			}
		}

		public bool MoveNext()
		{
			if (version != list.version) 
			{
				throw new System.InvalidOperationException();
			}

			if (index < endIndex) 
			{
				key = list.keys[index];
				// The value is looked up by key at each step, so every key in the walked range
				// must also be present in the Dictionary.
				value = list.values[key];
				index++;
				current = true;
				return true;
			}

			// Past the end, the cached pair is cleared and current is false, so Key, Value, Entry
			// and Current throw from then on.
			key = null;
			value = null;
			current = false;
			return false;
		}

		public System.Collections.DictionaryEntry Entry
		{
			get
			{
				if (version != list.version)
				{
					throw new System.InvalidOperationException();
				}

				if (!current)
				{
					throw new System.InvalidOperationException();
				}

				return new System.Collections.DictionaryEntry(key, value);
			}
		}

		public object Current
		{
			get
			{
				if (!current)
				{
					throw new System.InvalidOperationException();
				}

				if (kind == 1)
				{
					return key;
				}

				if (kind == 2)
				{
					return value;
				}

				return new System.Collections.DictionaryEntry(key, value);
			}
		}

		public object Value
		{
			get
			{
				if (version != list.version)
				{
					throw new System.InvalidOperationException();
				}

				if (!current)
				{
					throw new System.InvalidOperationException();
				}

				return value;
			}
		}

		public void Reset()
		{
			if (version != list.version) 
			{
				throw new System.InvalidOperationException();
			}

			// Rewinds to the start the enumerator was created with, which need not be slot 0.
			index = startIndex;
			current = false;
			key = null;
			value = null;
		}
	}

	private sealed partial class ValueList : System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		private SortedKeyedList list;
		/// <summary>
		/// Filled by UpdateValues when the view is built and again by CopyTo and IndexOf, which read
		/// this array, while the indexer and Contains go to the owner.
		/// </summary>
		private System.Array vals;

		internal ValueList(SortedKeyedList owner)
		{
			list = owner;
			UpdateValues();
		}

		/// <summary>
		/// Copies the owner's values, in key order, into vals.
		/// </summary>
		private void UpdateValues()
		{
			object[] copy = new object[list.size];
			for (int i = 0; i < list.size; i++)
			{
				copy[i] = list.values[list.keys[i]];
			}
			vals = copy;
		}

		public int Count
		{
			get
			{
				return list.size;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return true;
			}

		}

		public bool IsSynchronized
		{
			get
			{
				return list.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				return list.SyncRoot;
			}
		}

		public int Add(object value)
		{
			throw new System.NotSupportedException();
		}

		public void Clear()
		{
			throw new System.NotSupportedException();
		}

		public bool Contains(object value)
		{
			return list.ContainsValue(value);
		}

		public void CopyTo(System.Array array, int index)
		{
			if (array != null)
			{
				if (array.Rank != 1)
				{
					throw new System.ArgumentException();
				}

			}

			// Не используем Try/Catch, впишемся в стандартные Throw's (Stack Trace etc)
			// ArgumentOutOfRange, ArgumentNull, ArgumentException, ArrayTypeMismatch, InvalidCast
			UpdateValues();
			System.Array.Copy(vals, 0, array, index, list.Count);
		}

		public void Insert(int index, object value)
		{
			throw new System.NotSupportedException();
		}

		public object this[int index]
		{
			get
			{
				return list.GetByIndex(index);
			}
			set
			{
				// Unlike the key view, values can be replaced through this indexer, which writes
				// through to the owner.
				list.SetByIndex(index, value);
			}

		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new SortedEnumerator(list, 0, list.Count, 2);
		}

		public int IndexOf(object value)
		{
			// Linear search using Equals over the first Count entries, returning -1 when none
			// matches.
			UpdateValues();
			return System.Array.IndexOf(vals, value, 0, list.Count);
		}

		public void Remove(object value)
		{
			throw new System.NotSupportedException();
		}

		public void RemoveAt(int index)
		{
			throw new System.NotSupportedException();
		}
	}

	// Синхронизированная (thread-safe) версия списка
	//
	private sealed class SynchronizedSortedList : SortedKeyedList
	{
		/// <summary>
		/// Because root is the inner list's SyncRoot, code that locks on either list's SyncRoot
		/// excludes every wrapped call.
		/// </summary>
		private SortedKeyedList inner;
		private object root;

		internal SynchronizedSortedList(SortedKeyedList list)
		{
			inner = list;
			root = list.SyncRoot;
		}

		public override int Count
		{
			get
			{
				lock (root)
				{
					return inner.Count;
				}
			}
		}

		public override object SyncRoot
		{
			get
			{
				return root;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				lock (root)
				{
					return inner.IsReadOnly;
				}
			}
		}

		public override bool IsFixedSize
		{
			get
			{
				lock (root)
				{
					return inner.IsFixedSize;
				}

			}
		}

		public override bool IsSynchronized
		{
			get
			{
				return true;
			}
		}

		public override System.Collections.ICollection Keys
		{
			get
			{
				lock (root)
				{
					return inner.Keys;
				}
			}
		}

		public override System.Collections.ICollection Values
		{
			get
			{
				lock (root)
				{
					return inner.Values;
				}
			}
		}

		public override object this[object key]
		{
			get
			{
				lock (root)
				{
					return inner[key];
				}
			}
			set
			{
				lock (root)
				{
					inner[key] = value;
				}
			}

		}

		public override void Add(object key, object value)
		{
			lock (root)
			{
				inner.Add(key, value);
			}
		}

		public override void Clear()
		{
			lock (root)
			{
				inner.Clear();
			}
		}

		public override bool Contains(object key)
		{
			lock (root)
			{
				return inner.Contains(key);
			}
		}

		public override void CopyTo(System.Array array, int index)
		{
			lock (root)
			{
				inner.CopyTo(array, index);
			}
		}

		public override System.Collections.IDictionaryEnumerator GetEnumerator()
		{
			lock (root)
			{
				// Only the creation of the enumerator is locked; enumeration runs outside the lock
				// and throws InvalidOperationException if another thread changes the inner list
				// meanwhile.
				return inner.GetEnumerator();
			}
		}

		public override void Remove(object key)
		{
			lock (root)
			{
				inner.Remove(key);
			}
		}
	}
	/// <summary>
	/// Starts with room for 16 keys and a Dictionary sized the same.
	/// </summary>
	public SortedKeyedList()
	{
		//
		// Пустая Dictionary
		//
		keys = new object[16]; values = new System.Collections.Generic.Dictionary<object, object>(16);
	}

	public SortedKeyedList(int capacity)
	{
		//
		// От начального размера
		//
		if (capacity < 0) 
		{
			throw new System.ArgumentOutOfRangeException(StringLookup.Get(-1029510949));
		}

		// A capacity of 0 is accepted; only negative values throw.
		keys = new object[capacity];
		values = new System.Collections.Generic.Dictionary<object, object>(capacity);
	}

	public SortedKeyedList(System.Collections.IComparer comparer) : this()
	{
		//
		// Пустой список, пользовательский компаратор
		//
		if (comparer != null) 
		{
			// A null comparer leaves the field null, and Array.BinarySearch then falls back to the
			// default comparer, which needs keys that implement IComparable.
			this.comparer = comparer;
		}
	}

	// Properties
	public virtual int Count
	{
		get
		{
			return size;
		}
	}

	public virtual System.Collections.ICollection Keys
	{
		get
		{
			return GetKeyList();
		}
	}

	public virtual System.Collections.ICollection Values
	{
		get
		{
			return GetValueList();
		}
	}

	public virtual bool IsReadOnly
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsFixedSize
	{
		get
		{
			return false;
		}

	}

	public virtual bool IsSynchronized
	{
		get
		{
			return false;
		}
	}

	public virtual object SyncRoot
	{
		get
		{
			return this;
		}
	}

	public virtual object this[object key]
	{
		get
		{
			// A missing key makes the Dictionary indexer throw KeyNotFoundException rather than
			// return null.
			return values[key];
		}
		set
		{
			// Проверяем ключ на Null
			if (key == null) 
			{
				throw new System.ArgumentNullException(StringLookup.Get(-1029510918));
			}

			if (values.ContainsKey(key))
			{
				// Replacing a value leaves the keys array untouched, since a key's position
				// depends only on the key.
				values[key] = value;
			}
			else
			{
				// Если нет - как Add 
				Add(key, value);
			}

			// Bumped on both paths so that open enumerators fail their next version check.
			version++;
		}

	}

	public virtual void Add(object key, object value)
	{
		// Проверка ключа-значения
		if (key == null) 
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029511152));
		}
		else if (values.ContainsKey(key)) 
		{
			// Duplicates are found with the Dictionary's Equals and GetHashCode, while the sorted
			// position below comes from the comparer, so the two must agree on which keys are
			// equal.
			throw new System.ArgumentException(StringLookup.Get(-1029511139));
		}

		// Двоичный поиск ключа, Add(k,v)
		int index = System.Array.BinarySearch(keys, 0, size, key, comparer);
		// The key is absent, so the search result is negative and ~index is the insertion point:
		// for keys 10, 20, 30 and key 25 the search returns -3, ~(-3) is 2, and the order becomes
		// 10, 20, 25, 30.
		this.Insert(~index, key, value);
	}

	public virtual void Clear()
	{
		//
		// Remove all the elements
		//
		version++;
		size = 0;
		keys = new object[16];
		values = new System.Collections.Generic.Dictionary<object, object>(16);
	}

	public virtual bool Contains(object key)
	{
		return values.ContainsKey(key);
	}

	public virtual void CopyTo(System.Array array, int arrayIndex)
	{
		//
		// Копируем в одномерный массив, DictionaryEntry[]			
		//
		if (array == null) 
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029511156));
		}

		if (array.Rank != 1) 
		{
			throw new System.ArgumentException();
		}

		// Одномерный массив
		if (arrayIndex < 0) 
		{
			throw new System.ArgumentOutOfRangeException(StringLookup.Get(-1029511111));
		}

		// Checks the room after arrayIndex: a length of 10, an index of 7 and a Count of 4 leave 3
		// slots, so this throws.
		if (array.Length - arrayIndex < Count) 
		{
			throw new System.ArgumentException();
		}

		for (int i = 0; i < Count; i++)
		{
			// Entries are written in sorted key order, with each value read from the Dictionary.
			System.Collections.DictionaryEntry entry = new System.Collections.DictionaryEntry(keys[i], values[keys[i]]);
			array.SetValue(entry, i + arrayIndex);
		}
	}

	public virtual void Remove(object key)
	{
		//
		// Remove an element from the dictionary with the specified key. If the key is not found, this method does nothing
		//
		int index = IndexOfKey(key);
		if (index >= 0) 
		{
			RemoveAt(index);
		}
	}

	public virtual System.Collections.IDictionaryEnumerator GetEnumerator()
	{
		return new SortedEnumerator(this, 0, size, 3);
	}

	private System.Collections.IList GetKeyList()
	{
		if (keyList == null)
		{
			keyList = new KeyList(this);
		}
		return keyList;
	}

	/// <summary>
	/// A new value view on every call, since the view copies the values when it is built.
	/// </summary>
	private System.Collections.IList GetValueList()
	{
		valueList = new ValueList(this);
		return valueList;
	}

	/// <summary>
	/// Index of key in the sorted keys, or -1.
	/// </summary>
	public virtual int IndexOfKey(object key)
	{
		if (key == null)
		{
			throw new System.ArgumentNullException("key");
		}
		int index = System.Array.BinarySearch(keys, 0, size, key, comparer);
		return index >= 0 ? index : -1;
	}

	public virtual bool ContainsValue(object value)
	{
		return values.ContainsValue(value);
	}

	public virtual object GetKey(int index)
	{
		CheckIndex(index);
		return keys[index];
	}

	public virtual object GetByIndex(int index)
	{
		CheckIndex(index);
		return values[keys[index]];
	}

	public virtual void SetByIndex(int index, object value)
	{
		CheckIndex(index);
		values[keys[index]] = value;
		version++;
	}

	public virtual void RemoveAt(int index)
	{
		CheckIndex(index);
		object key = keys[index];
		size--;
		System.Array.Copy(keys, index + 1, keys, index, size - index);
		keys[size] = null;
		values.Remove(key);
		version++;
	}

	/// <summary>
	/// Puts key at index of the sorted keys (growing the array by doubling, to at least 16 slots)
	/// and maps it to value.
	/// </summary>
	private void Insert(int index, object key, object value)
	{
		if (size == keys.Length)
		{
			object[] grown = new object[System.Math.Max(16, keys.Length * 2)];
			System.Array.Copy(keys, 0, grown, 0, size);
			keys = grown;
		}
		System.Array.Copy(keys, index, keys, index + 1, size - index);
		keys[index] = key;
		values[key] = value;
		size++;
		version++;
	}

	private void CheckIndex(int index)
	{
		if (index < 0 || index >= size)
		{
			throw new System.ArgumentOutOfRangeException("index");
		}
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	/// <summary>
	/// Shallow copy: new key array and Dictionary holding the same keys and values; the comparer and
	/// version carry over.
	/// </summary>
	public virtual object Clone()
	{
		SortedKeyedList copy = new SortedKeyedList(keys.Length);
		System.Array.Copy(keys, 0, copy.keys, 0, size);
		copy.values = new System.Collections.Generic.Dictionary<object, object>(values);
		copy.size = size;
		copy.version = version;
		copy.comparer = comparer;
		return copy;
	}
	#region декл. полей 

	// Элементы массива
	private object[] keys;

	/// <summary>
	/// Maps each key to its value; the keys array alone holds the order.
	/// </summary>
	private System.Collections.Generic.Dictionary<object, object> values;

	/// <summary>
	/// Number of leading slots of keys that the searches, views and enumerators treat as live.
	/// </summary>
	private int size;

	private int version;

	private System.Collections.IComparer comparer;

	private SortedKeyedList.KeyList keyList;

	private SortedKeyedList.ValueList valueList;

	#endregion декл. полей 
}

#pragma warning restore 0109
#pragma warning restore 1591
