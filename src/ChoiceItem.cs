/*
 * ChoiceItem: one rule of a ligature or contextual substitution subtable (ChoiceWidgetInfo). A
 * ligature rule is the ligature glyph and the components after the first; a context rule the
 * input after the first glyph, the glyphs (or classes) before it, nearest first, and after it,
 * and the lookups to run as (input index, lookup index) pairs.
 */
internal class ChoiceItem
{
	internal int[] Backtrack = new int[0];

	internal int[] Input = new int[0];

	internal int[] Lookahead = new int[0];

	internal int[] Records = new int[0];

	/// <summary>
	/// The ligature glyph, or -1 for a context rule.
	/// </summary>
	internal int Ligature = -1;
}
