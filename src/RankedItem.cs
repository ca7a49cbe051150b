/*
 * Orders items by Rank ascending, ignoring Score and Index; passing anything but a RankedItem
 * throws when the argument is unboxed.
 */
using System;

internal struct RankedItem : IComparable
{
  public int Rank;
  public float Score;
  public int Index;

  public int CompareTo(object obj) => this.Rank - ((RankedItem) obj).Rank;
}
