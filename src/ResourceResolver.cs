/*
 * ResourceResolver: the resolver a ResourceProvider keeps (a ProviderResourceResolver bound to the
 * provider). No member of it is called in this code, so it holds nothing yet.
 */
internal abstract class ResourceResolver
{
}
