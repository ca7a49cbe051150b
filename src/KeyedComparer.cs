/*
 * One level of a multi-key sort that compares items by their positions using cached keys. Prepare
 * must run before Compare: it computes each key once and prepares the rest of the chain. Compare
 * orders by this level's key and falls through to the next level on ties.
 */
using System.Collections.Generic;

internal sealed class KeyedComparer<T0, T1> : IndexSorter<T0>
{
   internal System.Func<T0, T1> keySelector;
   internal IComparer<T1> keyComparer;
   internal bool isDescending;
   internal IndexSorter<T0> nextComparer;
   internal T1[] keyValues;

   internal KeyedComparer(System.Func<T0, T1> selector, IComparer<T1> comparer, bool descending, IndexSorter<T0> next)
   {
      keySelector = selector;
      keyComparer = comparer;
      isDescending = descending;
      nextComparer = next;
   }

   internal override int Compare(int left, int right)
   {
      // For a descending level the sign is flipped, so keys 1 and 3 give 1 instead of -1.
      int result = keyComparer.Compare(keyValues[left], keyValues[right]);
      if (result != 0)
      {
         if (isDescending)
         {
            return -result;
         }

         return result;
      }

      if (nextComparer != null)
      {
         return nextComparer.Compare(left, right);
      }

      // With no further level, ties fall back to position. For keys [3, 1, 3], Compare(0, 2) gives
      // 0 - 2 = -2, so index 0 stays ahead of index 2 and equal items keep their input order.
      return left - right;
   }

   internal override void Prepare(T0[] items, int count)
   {
      // count must not exceed items.Length, or reading items[index] throws.
      keyValues = new T1[count];
      for (int index = 0; index < count; index++)
      {
         keyValues[index] = keySelector.Invoke(items[index]);
      }

      if (nextComparer != null)
      {
         nextComparer.Prepare(items, count);
      }
   }
}
