/*
 * Builds the layout a text section is drawn with from its alignment, direction and spacing.
 */
internal static class LayoutFactory
{
	internal static LayoutData Create(TextAlignment horizontal, VerticalAlignment vertical, bool rightToLeft, float characterSpacing, float wordSpacing, float leading, string text)
	{
		LayoutData layout = new LayoutData();
		layout.Horizontal = horizontal;
		layout.Vertical = vertical;
		layout.RightToLeft = rightToLeft;
		layout.CharacterSpacing = characterSpacing;
		layout.WordSpacing = wordSpacing;
		layout.Leading = leading;
		return layout;
	}
}
