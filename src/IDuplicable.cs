/*
 * Objects that can make a copy of themselves.
 */

/// <summary>
/// Objects that can make a copy of themselves.
/// </summary>
internal interface IDuplicable
{
	object Clone();
}
