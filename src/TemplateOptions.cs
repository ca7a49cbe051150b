/*
 * One template of a document as the engine keeps it: the PdfTemplate that owns it (Owner), the
 * drawable its elements are drawn into (Element), its kind (header, footer or added), its docking
 * and anchoring, the pages it shows on, the page numbering it starts from, its prefix name (LFN)
 * and whether a page uses it as its custom header or footer. PdfTemplate reads and writes it for
 * every property; TemplateList and the pages' custom header and footer slots keep it.
 */
internal sealed class TemplateOptions : ContentBase
{
	internal enum TemplateType
	{
		Header,
		Footer,
		Added
	}

	/// <summary>
	/// The public template (a PdfTemplate) this belongs to.
	/// </summary>
	internal readonly object Owner;

	internal readonly Drawable Element;

	internal readonly TemplateType Type;

	internal readonly DocumentEngine Document;

	internal DockingMode Docking;

	internal AnchoringMode Anchoring;

	internal bool DisplayOnOddPages = true;

	internal bool DisplayOnEvenPages = true;

	internal bool DisplayOnFirstPage = true;

	/// <summary>
	/// The number the first page gets when the template shows page numbers.
	/// </summary>
	internal int FirstPageNumber = 1;

	/// <summary>
	/// Added to the page count when the template shows the total number of pages.
	/// </summary>
	internal int TotalPagesOffset;

	internal string PrefixName;

	internal bool IsPrefix;

	private bool applied;

	internal TemplateOptions(object owner, Drawable element, TemplateType type, DocumentEngine document)
	{
		Owner = owner;
		Element = element;
		Type = type;
		Document = document;
	}

	/// <summary>
	/// Sets the prefix name (the document's LFN); a non-empty name makes the template a prefix.
	/// </summary>
	internal void SetLfn(string name)
	{
		PrefixName = name;
		IsPrefix = !string.IsNullOrEmpty(name);
	}

	/// <summary>
	/// Whether a page of the document uses the template as its custom header or footer.
	/// </summary>
	internal bool IsApplied()
	{
		return applied;
	}

	internal void SetIsApplied(bool value)
	{
		applied = value;
	}

	/// <summary>
	/// The side of the page a docked template keeps to.
	/// </summary>
	internal static DockStyle GetLayoutStyle(DockingMode docking)
	{
		return docking == DockingMode.Top ? DockStyle.Top : DockStyle.Bottom;
	}

	/// <summary>
	/// The edge a docked template is held to across the page: left or right; a stretched or
	/// centred template is held to neither edge.
	/// </summary>
	internal static Edge GetLayoutStyle(AnchoringMode anchoring)
	{
		switch (anchoring)
		{
			case AnchoringMode.Left:
				return Edge.Left;
			case AnchoringMode.Right:
				return Edge.Right;
			default:
				return Edge.None;
		}
	}
}
