/*
 * Border2: the border of a TextBox in ItemTypes. No member of it is called in this code, so it
 * holds nothing yet.
 */
internal sealed class Border2
{
}
