/*
 * Abstract page style that adds a stylesheet and a map of resource references keyed by text layout
 * engine on top of StyleContainerBase; all four constructors only forward a font, a node or bounds
 * to the base.
 */
using System.Collections.Generic;

internal abstract class PageStyle : StyleContainerBase
{
  private Stylesheet stylesheet;
  /// <summary>
  /// The initializer gives every instance its own dictionary before any constructor body runs, so
  /// the map is never null.
  /// </summary>
  private Dictionary<ContentGraphics, ResourceReference> references = new Dictionary<ContentGraphics, ResourceReference>();

  public PageStyle()
  {
  }

  public PageStyle(FontBase font)
    : base(font)
  {
  }

  public PageStyle(FontBase font, BrushBase node)
    : base(font, node)
  {
  }

  public PageStyle(FontBase font, Rect bounds)
    : base(font, bounds)
  {
  }
}
