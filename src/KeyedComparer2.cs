/// <summary>
/// One level of a multi-key sort over element indices. Prepare fills Keys for each element and then
/// prepares the next level, so it must run before any Compare call. Compare orders by this level's
/// key and falls through to Next on a tie.
/// </summary>
internal sealed class KeyedComparer2<TElement, TKey> : IndexSorter<TElement>
{
  internal System.Func<TElement, TKey> KeySelector;
  
  internal System.Collections.Generic.IComparer<TKey> Comparer;
  
  internal bool Descending;
  
  internal IndexSorter<TElement> Next;
  
  internal TKey[] Keys;
  
  internal KeyedComparer2(System.Func<TElement, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer, bool descending, IndexSorter<TElement> next)
  {
    this.KeySelector = keySelector;
    
    this.Comparer = comparer;
    
    this.Descending = descending;
    
    this.Next = next;
  }
  
  internal override int Compare(int index1, int index2)
  {
    // Keys holds one key per element, filled by Prepare. Without Prepare, Keys is null.
    int result = this.Comparer.Compare(this.Keys[index1], this.Keys[index2]);
    
    if (result != 0)
    {
      if (this.Descending)
      {
        // Descending only negates a non-zero result, so ties still pass to the next level.
        return -result;
      }
      else
      {
        return result;
      }
    }
    else if (this.Next != null)
    {
      return this.Next.Compare(index1, index2);
    }
    else
    {
      // The final tie-break is by position, which keeps equal elements in their original order.
      // Example: equal keys at indices 3 and 7 give 3 - 7 = -4, so element 3 comes first.
      return index1 - index2;
    }
  }
  
  internal override void Prepare(TElement[] elements, int count)
  {
    this.Keys = new TKey[count];
    
    for (int i = 0; i < count; i++)
    {
      // Each key is computed once per element here rather than on every comparison.
      this.Keys[i] = this.KeySelector.Invoke(elements[i]);
    }
    
    if (this.Next != null)
    {
      this.Next.Prepare(elements, count);
    }
  }
}
