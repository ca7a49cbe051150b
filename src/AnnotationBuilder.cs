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
	FormContext2 formContext = null;
	PdfDocument2 ownerDocument = null;
	PropertyBag properties = new PropertyBag();
	FolderView folderView = null;
	bool noContext = false;
	/// <summary>
	/// ThreadStatic, so each thread sees its own value, and that value starts as null.
	/// </summary>
	[ThreadStatic] internal static ScopeState currentScope = null;

	internal AnnotationBuilder() : base()
	{
		AnnotationBuilder self = this;
		self[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029571516));
	}

	internal AnnotationBuilder(PdfDocument2 document, PropertyBag source) : base(source)
	{
		AnnotationBuilder self = this;
		ownerDocument = document;
		// When the resolved entry is not a PropertyBag, no ContextHolder is made and noContext
		// records that case.
		PropertyBag entry = PdfReader.ucc(this.lwx(StringLookup.sfz(-1029351483))) as PropertyBag;
		if (entry != null)
		{
			contextHolder = new ContextHolder(entry);
		}
		else
		{
			noContext = true;
		}
		self.acnh();
		SetValue(this);
	}
}
