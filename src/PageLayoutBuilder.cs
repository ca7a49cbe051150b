/*
 * A destination in the document (what a bookmark opens): the page, the location on it (from the top
 * left corner; by default the corner the page's rotation puts at the top left), the zoom and how the
 * page is fitted (DestinationFit).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

internal partial class PageLayoutBuilder : ColumnSpecBase
{
  private FloatPoint location = FloatPoint.Empty;
  private Rect bounds = Rect.Empty;
  private DestinationFit fit;
  private float zoom;
  private int pageIndex = -1;
  private ValueList values = new ValueList();
  private bool isEnabled = true;
  private DocumentRenderer page;
  internal bool hasParentPage = false;

  /// <summary>
  /// The field defaults are reset explicitly, and a null page throws before any rotation is read.
  /// </summary>
  public PageLayoutBuilder(DocumentRenderer page)
  {
    this.location = FloatPoint.Empty;
    this.bounds = Rect.Empty;
    this.pageIndex = -1;
    this.values = new ValueList();
    this.isEnabled = true;
    if (page == null)
      throw new ArgumentNullException("page");
    RotateAngle rotation = RotateAngle.RotateAngle0;
    if (page.GetRotation() != RotateAngle.RotateAngle0 && page.GetRotation() != RotateAngle.RotateAngle90)
      rotation = page.GetRotation();
    if (page is ViewHost)
    {
      if (((object) page as ViewHost).Model != null)
      {
        RotateAngle hostRotation = ((object) page as ViewHost).GetViewer().GetPageSettings().GetPageRotation();
        if (hostRotation != RotateAngle.RotateAngle0 && hostRotation != RotateAngle.RotateAngle90 && hostRotation != rotation)
          rotation = hostRotation;
      }
    }
    else if (page is PageSession)
    {
      // For a document page, the page index is its position in the owning document's page list.
      this.SetPageIndex((((object) page as PageSession).GetDocument() as LoadedPdfDocument).GetPages().IndexOf(page));
      this.hasParentPage = false;
    }
    // The starting location depends only on the page's own rotation. 90 gives the origin; 180
    // moves x to the page width and keeps y; 270 gives (width, 0); anything else keeps y with x at
    // 0. A page 612 wide rotated 270 starts at (612, 0).
    switch (page.GetRotation())
    {
      case RotateAngle.RotateAngle90:
        this.location = new FloatPoint(0.0f, 0.0f);
        break;
      case RotateAngle.RotateAngle180:
        this.location = new FloatPoint(page.GetSize().GetExtentWidth(), this.location.GetY());
        break;
      case RotateAngle.RotateAngle270:
        this.location = new FloatPoint(page.GetSize().GetExtentWidth(), 0.0f);
        break;
      default:
        this.location = new FloatPoint(0.0f, this.location.GetY());
        break;
    }
    this.page = page;
  }

  /// <summary>
  /// An explicit location replaces the one derived from rotation in the chained constructor.
  /// </summary>
  public PageLayoutBuilder(DocumentRenderer page, FloatPoint location)
    : this(page)
  {
    if (page == null)
      throw new ArgumentNullException("page");
    this.location = location;
  }

  /// <summary>
  /// The location comes from the rectangle's own location, and the whole rectangle is kept as the
  /// bounds.
  /// </summary>
  internal PageLayoutBuilder(DocumentRenderer page, Rect bounds)
    : this(page)
  {
    if (page == null)
      throw new ArgumentNullException("page");
    this.location = bounds.GetLocation();
    this.bounds = bounds;
  }

  /// <summary>
  /// Leaves only the field initializers in effect: no page, page index -1 and enabled.
  /// </summary>
  internal PageLayoutBuilder()
  {
  }

  /// <summary>
  /// The page the destination points at.
  /// </summary>
  internal DocumentRenderer GetPage()
  {
    return this.page;
  }

  internal void SetPageIndex(int index)
  {
    this.pageIndex = index;
  }

  /// <summary>
  /// The point on the page the destination shows at its top left.
  /// </summary>
  internal void SetLocation(FloatPoint value)
  {
    this.location = value;
  }

  internal FloatPoint GetLocation()
  {
    return this.location;
  }

  /// <summary>
  /// The zoom as a fraction (1.5 is 150%); 0 leaves the viewer's zoom as it is.
  /// </summary>
  internal float GetZoom()
  {
    return this.zoom;
  }

  internal void SetZoom(float value)
  {
    this.zoom = value;
  }

  /// <summary>
  /// How the page is shown: at the location (the default) or fitted to the page or its bounding box.
  /// </summary>
  internal DestinationFit GetFitMode()
  {
    return this.fit;
  }

  internal void SetFitMode(DestinationFit value)
  {
    this.fit = value;
  }
}
