/// <summary>
/// Wraps one LocaleVariants instance fixed at construction.
/// </summary>
internal sealed class ServiceHandle
{
	private readonly LocaleVariants variants;

	internal ServiceHandle(LocaleVariants localeVariants)
	{
		variants = localeVariants;
	}
}
