/*
 * ListOptions: which of the three subtable formats a contextual layout lookup (ListWidgetInfo) was read from.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ListOptions : int
{
    Format1 = 0,
    Format2 = 1,
    Format3 = 2,
}
