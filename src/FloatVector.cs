/*
 * Wraps the float array passed in, rejecting null with ArgumentNullException. The array is kept by
 * reference, not copied.
 */
using System;

internal sealed class FloatVector : ts
{
   private float[] values;

   internal FloatVector(float[] items)
   {
      if (items == null)
      {
         throw new ArgumentNullException(StringLookup.sfz(-1029651506));
      }

      values = items;
   }
}
