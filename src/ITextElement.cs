/*
 * What the renderer reads from a text section to draw it: the text, its box, spacing, font,
 * colors, layout, transparency and the page numbering it may show.
 */
internal interface ITextElement
{
	string GetText();

	float GetX();

	float GetY();

	float GetWidth();

	float GetHeight();

	float GetLeading();

	float GetTextRise();

	float GetDirection();

	/// <summary>
	/// The font, embedded when embed is true; null when the section has no font.
	/// </summary>
	FontBase GetFont(bool embed);

	ColorValue GetForeColor();

	/// <summary>
	/// The background color, or null for none.
	/// </summary>
	ColorValue? GetBackColor();

	LayoutData GetLayout();

	int GetPageNumber();

	int GetTotalPages();

	/// <summary>
	/// The transparency, 0 to 100 (100 is solid).
	/// </summary>
	int GetTransparency();
}
