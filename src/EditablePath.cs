/*
 * A SkiaSharp path that uses even-odd filling from construction onward, starting with lastPoint at
 * (-1, -1) and isNewFigure set to true.
 */
using SkiaSharp;

internal sealed class EditablePath : SKPath
{
   private OutputBuffers buffers = new OutputBuffers();

   private SKPoint lastPoint = emptyPoint;

   private bool isNewFigure = true;

   /// <summary>
   /// Being static, this field is set before any instance initializer copies it into lastPoint.
   /// SKPoint is a struct, so each path gets its own copy.
   /// </summary>
   private static SKPoint emptyPoint = new SKPoint(-1f, -1f);

   internal EditablePath()
   {
      base.FillType = SKPathFillType.EvenOdd;
   }
}
