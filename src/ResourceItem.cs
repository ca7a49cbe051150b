/*
 * ResourceItem: an entry of a ResourceList (held only; no member is read).
 */
internal sealed class ResourceItem
{
}
