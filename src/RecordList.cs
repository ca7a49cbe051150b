/*
 * Wraps a list of RecordBase items as a value record whose equality, hash code and text form
 * combine the base record's members with the list. The list is compared by reference, so two
 * RecordList values built from different lists with the same elements are not equal.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed partial class RecordList : RecordBase, IEquatable<RecordList>
{
    private readonly List<RecordBase> items;

    public RecordList(List<RecordBase> items)
    {
        this.items = items;
    }

    /// <summary>
    /// The copy shares the original's list instance, so a copy compares equal to its original and
    /// sees any change made to that list.
    /// </summary>
    private RecordList(RecordList original) : base(original)
    {
        this.items = original.items;
    }

    public override string ToString()
    {
        // The text is two looked-up strings, then whatever AppendMembers writes, then a space only
        // if AppendMembers reports it wrote something, then a closing brace.
        StringBuilder builder = new StringBuilder(StringLookup.GetString(-1029323868));
        builder.Append(StringLookup.GetString(-1029323819));
        if (this.AppendMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(RecordList left, RecordList right)
    {
        return !(left == right);
    }

    public static bool operator ==(RecordList left, RecordList right)
    {
        // The reference test returns true when both sides are null; a null left with a non-null
        // right returns false, and otherwise Equals decides.
        if (left == (object)right)
        {
            return true;
        }
        if ((object)left == null)
        {
            return false;
        }
        return left.Equals(right);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode() * -1521134295 + EqualityComparer<List<RecordBase>>.Default.GetHashCode(this.items);
    }

    public override bool Equals(object obj)
    {
        return this.Equals(obj as RecordList);
    }

    public sealed override bool Equals(RecordBase other)
    {
        // A RecordBase that is not an RecordList turns into null through the object overload, so it
        // never compares equal.
        return this.Equals((object)other);
    }

    public bool Equals(RecordList other)
    {
        if (this == (object)other)
        {
            return true;
        }
        if (!base.Equals(other))
        {
            return false;
        }
        // List<T> does not override Equals, so the default comparer tests whether both records
        // hold the same list object.
        return EqualityComparer<List<RecordBase>>.Default.Equals(this.items, other.items);
    }
}
