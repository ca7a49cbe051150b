/*
 * Base of text options.
 */

/// <summary>
/// Base of text options.
/// </summary>
internal abstract class OptionBase
{
}
