/// <summary>
/// Parsing context with strict and lenient flags.
/// </summary>
internal sealed class ParseFlags : ContextBase
{
	internal bool isStrict;

	internal bool isLenient;
}
