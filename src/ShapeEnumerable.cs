/*
 * Enumerates a list of aal items gathered for an xf owner. Each GetEnumerator call returns a new
 * struct cursor, boxed as IEnumerator, that starts before the first item, steps forward with
 * MoveNext against the count from Count(), and reads items through the collection's indexer.
 */
using System.Collections;
using System.Collections.Generic;
using System;

internal sealed partial class ShapeEnumerable : IEnumerable
{
   private xf owner = null;

   private List<aal> items = new List<aal>();

   internal ShapeEnumerable(xf source)
   {
      owner = source;
   }

   public IEnumerator GetEnumerator() => new ShapeEnumerator(this);

   /// <summary>
   /// The shape at index.
   /// </summary>
   internal aal this[int index]
   {
      get { return items[index]; }
   }

   /// <summary>
   /// The number of shapes, read by the enumerator on every step.
   /// </summary>
   internal int Count()
   {
      return items.Count;
   }

   private partial struct ShapeEnumerator : IEnumerator
   {
      private ShapeEnumerable enumerable;

      private int index;

      internal ShapeEnumerator(ShapeEnumerable source)
      {
         if (source == null)
         {
            throw new ArgumentNullException(StringLookup.sfz(-1029618775));
         }

         enumerable = source;
         // -1 means MoveNext has not run yet, so the first MoveNext moves to item 0.
         index = -1;
      }

      public object Current
      {
         get
         {
            // CheckPosition() runs before every indexed read of the current item.
            CheckPosition();
            object current = enumerable[index];
            return current;
         }
      }

      public bool MoveNext()
      {
         ++index;
         // The index keeps growing on each further call past the end, and the method keeps
         // returning false.
         return index < enumerable.Count();
      }

      public void Reset()
      {
         index = -1;
      }

      /// <summary>
      /// Throws when the enumerator is not on a shape (before MoveNext or past the end).
      /// </summary>
      private void CheckPosition()
      {
         if (index < 0 || index >= enumerable.Count())
         {
            throw new InvalidOperationException();
         }
      }
   }
}
