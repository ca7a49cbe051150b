/*
 * The accessibility settings of one piece of page content, built new for every marking call
 * (PdfPageElement.CreateTagInfo) or for every label (ItemTypes): the attribute owner and structure
 * type of its tag, whether it is a table header cell, its alternate text, its language and whether
 * it is hidden (drawn as an artifact, outside the structure tree).
 */
internal sealed class ContentTagInfo
{
	/// <summary>
	/// Owner of the standard attributes of the tag; null when the content has no tag.
	/// </summary>
	internal AttributeValue? attributeOwner;

	/// <summary>
	/// Standard structure type name of the tag (P, TH, ...); null when the content has no tag.
	/// </summary>
	internal string structureType;

	/// <summary>
	/// True for a table header cell.
	/// </summary>
	internal bool isTableHeader;

	/// <summary>
	/// Alternate text (label) of the content.
	/// </summary>
	internal string alternateText;

	/// <summary>
	/// Natural language of the content (a language tag such as en-US).
	/// </summary>
	internal string language;

	/// <summary>
	/// True when the content is hidden from the structure: it is marked as an artifact.
	/// </summary>
	internal bool isArtifact;
}
