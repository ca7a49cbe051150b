/*
 * Builds a PropertyBag-based object in one of two ways: empty with one preset NormalizedString
 * entry, or from an existing source bag tied to its owner document.
 */
using System;

internal sealed partial class AnnotationBuilder : PropertyBag
{
	LazyCollection lazyItems = null;
	ResourceCatalog resourceCatalog = null;
	object session2 = null;
	ContextHolder contextHolder = null;
	XmlDocumentReader xmlReader = null;
	Session session = null;
	LoadedForm formContext = null;
	LoadedPdfDocument ownerDocument = null;
	PropertyBag properties = new PropertyBag();
	FolderView folderView = null;
	bool noContext = false;
	int pageIndex;
	/// <summary>
	/// ThreadStatic, so each thread sees its own value, and that value starts as null.
	/// </summary>
	[ThreadStatic] internal static ScopeState currentScope = null;

	internal AnnotationBuilder() : base()
	{
		AnnotationBuilder self = this;
		self[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029571516));
	}

	internal AnnotationBuilder(LoadedPdfDocument document, PropertyBag source) : base(source)
	{
		AnnotationBuilder self = this;
		ownerDocument = document;
		// When the resolved entry is not a PropertyBag, no ContextHolder is made and noContext
		// records that case.
		PropertyBag entry = PdfReader.Resolve(this.Get(StringLookup.sfz(-1029351483))) as PropertyBag;
		if (entry != null)
		{
			contextHolder = new ContextHolder(entry);
		}
		else
		{
			noContext = true;
		}
		self.AttachToOwnerDocument();
		SetValue(this);
	}

	internal void SetPageIndex(int index)
	{
		pageIndex = index;
	}

	/// <summary>
	/// Ties the builder to the document's lazy item collection.
	/// </summary>
	internal void Attach(LazyCollection items)
	{
		lazyItems = items;
	}

	/// <summary>
	/// The scope state of the current thread (currentScope), null until one is set.
	/// </summary>
	internal static ScopeState GetCurrentScope()
	{
		return currentScope;
	}

	/// <summary>
	/// The catalog's metadata stream, resolved; null when the catalog has none.
	/// </summary>
	internal NodeValue GetMetadata()
	{
		return PdfReader.Resolve(this.Get("Metadata"));
	}

	/// <summary>
	/// Ties the catalog read from a document to that document: its entries resolve through the
	/// owner document's reader.
	/// </summary>
	private void AttachToOwnerDocument()
	{
		SetReader(ownerDocument.GetReader());
	}
}
