/*
 * Pairs a po item with an integer index, and equality requires both to match.
 */
#pragma warning disable CS1591

using System;

internal sealed partial class KeyPair
{
    private po item;
    private int index;
    internal KeyPair(po poVar, int i)
    {
        SetItem(poVar);
        SetIndex(i);
    }
    public override bool Equals(object obj)
    {
        // Identical references match at once. Otherwise an exact runtime type match is required,
        // then equal indices, then items that are equal by their own Equals.
        if (this == obj) {
            return true;
        } else if (obj == null || GetType() != obj.GetType()) {
            return false;
        }
        else
        {
            KeyPair switchonValue = (KeyPair)obj;
            return GetIndex() == switchonValue.GetIndex() && GetItem().Equals(switchonValue.GetItem());
        }
    }
    private void SetItem(po value)
    {
        item = value;
    }
    private void SetIndex(int value)
    {
        index = value;
    }
    internal po GetItem()
    {
        return item;
    }
    internal int GetIndex()
    {
        return index;
    }
}
