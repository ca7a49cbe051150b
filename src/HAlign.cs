/*
 * HAlign: the horizontal alignment of an item placed by a ItemPlacementContext; it starts at Center.
 * Only Center is used in this code.
 */
internal enum HAlign
{
	Center
}
