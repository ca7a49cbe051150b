/// <summary>
/// Holds one shared static readonly int that can only be set during type initialization.
/// </summary>
internal struct Defaults3
{
	internal static readonly int defaultValue;
}
