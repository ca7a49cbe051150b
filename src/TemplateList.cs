/*
 * The templates of one document (PdfTemplateCollection keeps one): all of them in the order they
 * are drawn on a page, plus the one in the header slot and the one in the footer slot. The header
 * is drawn first on each page and the footer last.
 */
using System.Collections.Generic;

internal sealed class TemplateList
{
	internal readonly DocumentEngine Document;

	internal readonly List<TemplateOptions> Items = new List<TemplateOptions>();

	internal TemplateOptions Header;

	internal TemplateOptions Footer;

	internal TemplateList(DocumentEngine document)
	{
		Document = document;
	}

	/// <summary>
	/// Puts a template first (the header) or last (the footer) in the drawing order.
	/// </summary>
	internal void Insert(TemplateOptions template, bool header)
	{
		if (header)
		{
			Items.Insert(0, template);
		}
		else
		{
			Items.Add(template);
		}
	}

	/// <summary>
	/// After pages were added or replaced from outside (a converter filling the document), marks
	/// as applied exactly the templates that a page of the document still uses as its custom
	/// header or footer.
	/// </summary>
	internal void FixPageRefs()
	{
		foreach (TemplateOptions item in Items)
		{
			item.SetIsApplied(false);
		}
		for (int i = 0; i < Document.GetPageCount(); i++)
		{
			PageContent page = Document.GetPage(i);
			page._customHeaderTemplate?.SetIsApplied(true);
			page._customFooterTemplate?.SetIsApplied(true);
		}
	}
}
