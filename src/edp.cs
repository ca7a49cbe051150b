/*
 * edp: the single entry an OpenType lookup keeps per key (MappingTables.Objects, Catalog.Sprites).
 * Catalog repeats MappingTables under other names, so its adx is this type. No caller reads a
 * member of it yet, so it holds none.
 */
internal sealed class edp
{
}
