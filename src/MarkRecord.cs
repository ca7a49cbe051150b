/*
 * MarkRecord: a mark record of an OpenType mark attachment subtable (MappingTables.Objects,
 * Catalog.Sprites): the mark's class and its anchor. Catalog repeats MappingTables under other
 * names, so its adx is this type.
 */
internal sealed class MarkRecord
{
	/// <summary>
	/// The mark class: the index of the anchor it attaches to in a base's anchor array.
	/// </summary>
	internal int Class;

	internal AnchorPoint Anchor;
}
