/*
 * Kinds of predefined colour a NodeKey can be built from (no member is named by the code).
 */

/// <summary>
/// Kinds of predefined colour.
/// </summary>
internal enum PredefinedColor : short
{
}
