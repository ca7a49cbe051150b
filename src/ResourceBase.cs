/*
 * ResourceBase: the base of ResourceProvider. ResourceProvider uses no member of this base, so it
 * holds nothing yet.
 */
internal abstract class ResourceBase
{
}
