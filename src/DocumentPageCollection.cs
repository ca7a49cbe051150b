/*
 * The pages of a generated document (GeneratedPdfDocument.GetPages). Moved out of Form.cs, which is not
 * compiled yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class DocumentPageCollection : IEnumerable
{
	private GeneratedPdfDocument document;

	private Dictionary<ViewHost, int> viewIndices = new Dictionary<ViewHost, int>();

	internal int itemTotal;

	private NodeEventHandler eventHandler;

	#region PreBuild

	internal DocumentPageCollection(GeneratedPdfDocument pdfDocument)
	{
		if (pdfDocument == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029562904));
		}
		document = pdfDocument;
	}

	#endregion

	#region BuildMethods

	public IEnumerator GetEnumerator()
	{
		// The struct is boxed here, so MoveNext and Current change the same boxed copy rather than
		// a fresh one.
		return new DocumentPageCollection.ItemEnumerator(this);
	}
	/// <summary>
	/// The number of pages: the pages of all sections of the document.
	/// </summary>
	internal int GetCount()
	{
		int count = 0;
		foreach (EnumerableList section in document.GetSections())
		{
			count += section.GetCount();
		}
		return count;
	}

	/// <summary>
	/// The page at the given index, counting through the sections in order.
	/// </summary>
	internal DocumentRenderer this[int index]
	{
		get
		{
			int remaining = index;
			if (remaining >= 0)
			{
				foreach (EnumerableList section in document.GetSections())
				{
					if (remaining < section.GetCount())
					{
						return section[remaining];
					}
					remaining -= section.GetCount();
				}
			}
			throw new ArgumentOutOfRangeException(nameof(index));
		}
	}

	/// <summary>
	/// The index of the page, or -1 when it is not a page of this document.
	/// </summary>
	internal int IndexOf(DocumentRenderer page)
	{
		int offset = 0;
		foreach (EnumerableList section in document.GetSections())
		{
			for (int i = 0; i < section.GetCount(); i++)
			{
				if (section[i] == page)
				{
					return offset + i;
				}
			}
			offset += section.GetCount();
		}
		return -1;
	}
	#endregion

	private partial struct ItemEnumerator : IEnumerator
	{
		private DocumentPageCollection owner;

		/// <summary>
		/// A value of -1 means before the first item; Reset returns to it.
		/// </summary>
		private int index;

		#region PreBuild

		internal ItemEnumerator(DocumentPageCollection enumerable)
		{
			if (enumerable == null)
			{
				throw new ArgumentNullException(StringLookup.sfz(-1029562881));
			}
			owner = enumerable;
			index = -1;
		}

		#endregion

		#region BuildMethods

		public object Current
		{
			get
			{
				// ThrowIfNotOnItem runs before the owner is indexed.
				this.ThrowIfNotOnItem();
				return owner[index];
			}
		}

		public bool MoveNext()
		{
			// Advances even past the end. If GetCount() returns 2, the calls return true, true, false,
			// false, and the index climbs each time.
			index++;
			return index < owner.GetCount();
		}

		public void Reset()
		{
			index = -1;
		}

		/// <summary>
		/// Current is only valid between a MoveNext that returned true and the end of the pages.
		/// </summary>
		private void ThrowIfNotOnItem()
		{
			if (index < 0 || index >= owner.GetCount())
			{
				throw new InvalidOperationException();
			}
		}
		#endregion
	}
}
