/*
 * Links a source and a target element under a DocumentRenderer, which must be non-null, and starts
 * with an empty property bag.
 */
using System;

internal sealed class ViewBinder : ColumnSpecBase
{
   private ElementBase source;
   private ElementBase target;
   private DocumentRenderer renderer;
   private PropertyBag properties = new PropertyBag();

   internal ViewBinder(DocumentRenderer renderer)
   {
      if (renderer == null)
      {
         throw new ArgumentNullException(StringLookup.Get(-1029563817));
      }
      this.renderer = renderer;
   }
}
