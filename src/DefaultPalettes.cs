/// <summary>
/// Holds a static reference to the default page size (DefaultValues.SdkPro), taken when the type is initialized.
/// </summary>
internal static class DefaultPalettes
{
    private static readonly AssetIndex assets = DefaultValues.SdkPro.PageSize;
}
