/// <summary>
/// Holds one spacing value that starts at zero.
/// </summary>
internal sealed class SpacingInfo
{
    internal float Spacing = 0f;
    internal SpacingInfo()
    {
    }
}
