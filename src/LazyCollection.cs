internal sealed partial class LazyCollection : ColumnSpecBase, System.Collections.IEnumerable {
	private ValueList values;
	private PropertyBag properties;
	private NumericValue number;
	private GeneratedPdfDocument document;
	private System.Collections.Generic.List<EnumerableList>
		lists
		= new System.Collections.Generic.List<EnumerableList>();

	/// <summary>
	/// document must not be null, and it is stored before Load runs, so Load always sees it.
	/// </summary>
	internal LazyCollection(GeneratedPdfDocument document) {
		if (document == null) {
			throw new System.ArgumentNullException(
				StringLookup.Get(-1029569571));
		}

		this.document = document;
		Load();
	}

	/// <summary>
	/// Each call returns a new enumerator positioned before the first item. The struct is boxed
	/// because it is returned as IEnumerator.
	/// </summary>
	public System.Collections.IEnumerator GetEnumerator() {
		return new LazyCollection.ItemEnumerator(this);
	}

	/// <summary>
	/// Builds the page tree node: a Pages dictionary with an empty Kids array and a Count of 0.
	/// </summary>
	private void Load() {
		properties = new PropertyBag();
		values = new ValueList();
		number = new NumericValue(0);
		properties["Type"] = new NormalizedString("Pages");
		properties["Kids"] = values;
		properties["Count"] = number;
	}

	/// <summary>
	/// The document the collection belongs to.
	/// </summary>
	internal GeneratedPdfDocument GetDocument() {
		return document;
	}

	internal int GetCount() {
		return lists.Count;
	}

	/// <summary>
	/// Adds a section to the document's page tree.
	/// </summary>
	internal void Add(EnumerableList section) {
		section.lazyItems = this;
		lists.Add(section);
	}

	internal EnumerableList this[int index] {
		get { return lists[index]; }
	}

	private partial struct ItemEnumerator : System.Collections.IEnumerator {
		private LazyCollection collection;
		private int index;
		internal ItemEnumerator(LazyCollection collection) {
			if (collection
				== null) {
				throw new System.ArgumentNullException(
					StringLookup.Get(-1029569584));
			}

			this.collection = collection;
			index = -1;
		}

		public object Current {
			get {
				// CheckIndex runs on every read, before the indexer is used.
				CheckIndex();
				return collection[index];
			}
		}

		/// <summary>
		/// The count is read again on every step. For example, with 2 items the calls return true,
		/// true, then false, leaving index at 2.
		/// </summary>
		public bool MoveNext() {
			index++;
			return index
				< collection.GetCount();
		}

		public void Reset() {
			index = -1;
		}

		/// <summary>
		/// Current is only valid between a MoveNext that returned true and the end of the items.
		/// </summary>
		private void CheckIndex() {
			if (index < 0 || index >= collection.GetCount()) {
				throw new System.InvalidOperationException();
			}
		}
	}
}
