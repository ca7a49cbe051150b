/*
 * EntityBase: the base class of EntityCollection. No member of it is used in this code, so it
 * holds nothing yet.
 */
internal abstract class EntityBase
{
}
