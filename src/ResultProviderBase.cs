/// <summary>
/// Result factory base whose subclasses supply a ResultProvider through CreateProvider.
/// </summary>
internal abstract class ResultProviderBase : IResultFactory
{
	protected abstract ResultProvider CreateProvider();
}
