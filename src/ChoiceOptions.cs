/*
 * ChoiceOptions: which of the three subtable formats a contextual layout lookup (ChoiceWidgetInfo)
 * was read from, as ListOptions is for its list counterpart.
 */
/// <summary>
/// Subtable format of a contextual lookup: by glyph (1), by class (2) or by coverage (3).
/// </summary>
internal enum ChoiceOptions
{
	Format1 = 0,
	Format2 = 1,
	Format3 = 2
}
