/*
 * ResourceLoader3: the resource loader of an ImageLoader (held only; no member is read).
 */
internal sealed class ResourceLoader3
{
}
