using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

internal sealed class PageMarkerComparer : System.Collections.IComparer
{
  /// <summary>
  /// Orders markers by page index, then top, then left, then larger height first, then larger width
  /// first.
  /// </summary>
  public int Compare(object left, object right)
  {
    // Any argument that is not a PageMarker throws instead of being compared.
    if (!(left is PageMarker) || !(right is PageMarker))
      throw new Exception("Images can be added only with PdfImageLayouterState class.");
    PageMarker first = (PageMarker) left;
    PageMarker second = (PageMarker) right;
    if (first.GetPageIndex() < second.GetPageIndex())
      return -1;
    if (first.GetPageIndex() > second.GetPageIndex())
      return 1;
    if (first.GetBounds().GetTop() != second.GetBounds().GetTop())
      return (int) (first.GetBounds().GetTop() - second.GetBounds().GetTop());
    if (first.GetBounds().GetLeft() != second.GetBounds().GetLeft())
      return (int) (first.GetBounds().GetLeft() - second.GetBounds().GetLeft());
    if (first.GetBounds().GetHeight() != second.GetBounds().GetHeight())
      return (int) (-first.GetBounds().GetHeight() + second.GetBounds().GetHeight());
    if (first.GetBounds().GetWidth() != second.GetBounds().GetWidth())
      return (int) (-first.GetBounds().GetWidth() + second.GetBounds().GetWidth());
    return 0;
  }
}
