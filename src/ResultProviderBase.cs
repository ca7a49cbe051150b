/// <summary>
/// Result factory base whose subclasses supply a ResultProvider through CreateProvider.
/// </summary>
internal abstract class ResultProviderBase : IResultFactory
{
	protected abstract X509Extensions CreateProvider();

	/// <summary>
	/// The value of the extension with the given identifier, or null when there is none.
	/// </summary>
	public OctetStringValue Create(ObjectIdentifier identifier)
	{
		X509Extensions extensions = CreateProvider();
		return extensions == null ? null : extensions.GetValue(identifier);
	}
}
