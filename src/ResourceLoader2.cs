/*
 * ResourceLoader2: the resolver a ResourceProvider creates for itself; it keeps the provider it
 * resolves resources for.
 */
internal sealed class ResourceLoader2 : ResourceResolver
{
	private readonly ResourceProvider provider;

	internal ResourceLoader2(ResourceProvider provider)
	{
		this.provider = provider;
	}
}
