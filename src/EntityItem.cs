/*
 * EntityItem: base of the entities an EntityCollection holds and enumerates (ObjectWriter, one
 * entity with its header/footer settings, offsets and child items).
 */
internal abstract class EntityItem
{
}
