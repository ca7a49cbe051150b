/*
 * SingleChoice: the one rule of a by-coverage contextual subtable (format 3) that a
 * ChoiceWidgetInfo is built from; the constructor keeps it in its ChoiceItem field, so it is a
 * ChoiceItem. Each position of its input (first glyph included), before and after it is a
 * coverage set.
 */
using System.Collections.Generic;

internal sealed class SingleChoice : ChoiceItem
{
	internal ICollection<int>[] BacktrackSets;

	internal ICollection<int>[] InputSets;

	internal ICollection<int>[] LookaheadSets;
}
