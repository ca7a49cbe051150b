/*
 * ProviderResourceResolver: the resolver a ResourceProvider creates for itself; it keeps the provider it
 * resolves resources for.
 */
internal sealed class ProviderResourceResolver : ResourceResolver
{
	private readonly ResourceProvider provider;

	internal ProviderResourceResolver(ResourceProvider provider)
	{
		this.provider = provider;
	}
}
