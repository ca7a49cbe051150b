/*
 * Maps structure types (TagName) to what a tagged PDF writes for them: the standard structure
 * type name (P, H1, TH, ...) and the owner of the attributes that apply to them.
 */
internal static class StructureUtils
{
	/// <summary>
	/// The owner of the standard attributes of a structure type: Table for the table parts, List
	/// for the list parts, Layout for everything else.
	/// </summary>
	internal static AttributeValue GetAttributeOwner(TagName tag)
	{
		switch (tag)
		{
			case TagName.Table:
			case TagName.TableRow:
			case TagName.TableHeader:
			case TagName.TableData:
				return AttributeValue.Table;
			case TagName.List:
			case TagName.ListItem:
			case TagName.Label:
			case TagName.ListBody:
				return AttributeValue.List;
			default:
				return AttributeValue.Layout;
		}
	}

	/// <summary>
	/// The standard structure type name of a tag, as written after the slash in the structure tree
	/// and before BDC in a content stream.
	/// </summary>
	internal static string GetStructureTypeName(TagName tag)
	{
		switch (tag)
		{
			case TagName.Paragraph: return "P";
			case TagName.Heading1: return "H1";
			case TagName.Heading2: return "H2";
			case TagName.Heading3: return "H3";
			case TagName.Heading4: return "H4";
			case TagName.Heading5: return "H5";
			case TagName.Heading6: return "H6";
			case TagName.Span: return "Span";
			case TagName.Link: return "Link";
			case TagName.Figure: return "Figure";
			case TagName.Formula: return "Formula";
			case TagName.List: return "L";
			case TagName.ListItem: return "LI";
			case TagName.Label: return "Lbl";
			case TagName.ListBody: return "LBody";
			case TagName.Table: return "Table";
			case TagName.TableRow: return "TR";
			case TagName.TableHeader: return "TH";
			case TagName.TableData: return "TD";
			default: return "Caption";
		}
	}
}
