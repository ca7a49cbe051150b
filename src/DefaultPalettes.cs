/// <summary>
/// Holds a static reference to Defaults.Assets, taken when the type is initialized.
/// </summary>
internal static class DefaultPalettes
{
    private static readonly AssetIndex assets = Defaults.Assets;
}
