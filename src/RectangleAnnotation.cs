/*
 * A rectangle annotation with opacity starting at 1. Its appearance content stream is sized once,
 * at construction, from the base Bounds.
 */
using System.Buffers;

internal sealed class RectangleAnnotation : MarkupAnnotation
{
   private float opacity = 1f;

   private PdfReader reader;

   private FormXObject appearance;

   private bool isClosed;

   private AppearanceSettings appearanceSettings;

   private float borderWidth;

   private AssetIndex assetIndex;

   private FloatPoint origin;

   internal RectangleAnnotation(PropertyBag properties, PdfReader pdfReader, Rect bounds)
      : base(properties, pdfReader)
   {
      LoadFrom(properties);
      reader = pdfReader;
      // The size comes from the inherited Bounds through GetWidth() and GetHeight(), not from the bounds
      // parameter.
      appearance = new FormXObject(Bounds.GetWidth(), Bounds.GetHeight());
   }
}
