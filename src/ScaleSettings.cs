/// <summary>
/// Holds a single Weight value, which starts at zero.
/// </summary>
internal sealed class ScaleSettings
{
    internal float Weight;

    internal ScaleSettings()
    {
        Weight = 0f;
    }
}
