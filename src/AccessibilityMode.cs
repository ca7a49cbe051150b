/*
 * AccessibilityMode: the mode that ItemPlacementContext keeps in its sizeSpec field. No value of it is
 * named in this code (the field only ever holds the default), so it lists none yet.
 */
internal enum AccessibilityMode
{
}
