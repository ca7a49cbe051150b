/*
 * ColorTable: the colour palette that BmpWriter keeps for indexed bitmaps. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class ColorTable
{
}
