/*
 * The corner or edge an image or a box is placed from; the callers use only TopLeft.
 */

/// <summary>
/// Where an item is anchored.
/// </summary>
internal enum AnchorPosition
{
	TopLeft
}
