/*
 * Holds a pair of ints as a value record whose equality, hash code and text form combine the base
 * record's members with both ints.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed partial class IntPair : RecordBase, IEquatable<IntPair>
{
    private readonly int first;
    private readonly int second;

    public IntPair(int first, int second)
    {
        this.first = first;
        this.second = second;
    }

    /// <summary>
    /// The copy constructor takes both ints and the base record's state from the original, so the
    /// copy compares equal to it.
    /// </summary>
    private IntPair(IntPair original) : base(original)
    {
        this.first = original.first;
        this.second = original.second;
    }

    public override string ToString()
    {
        // The text is two looked-up strings, then whatever PrintMembers writes, then a space only
        // if PrintMembers reports it wrote something, then a closing brace.
        StringBuilder builder = new StringBuilder(StringLookup.GetString(-1029324189));
        builder.Append(StringLookup.GetString(-1029323819));
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(IntPair left, IntPair right)
    {
        return !(left == right);
    }

    public static bool operator ==(IntPair left, IntPair right)
    {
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
        // An int hashes to its own value, so for base hash B with first 3 and second 5 the result
        // is (B * -1521134295 + 3) * -1521134295 + 5, wrapping on overflow in unchecked
        // arithmetic.
        int hash = (base.GetHashCode() * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.first)) * -1521134295;
        return hash + EqualityComparer<int>.Default.GetHashCode(this.second);
    }

    public override bool Equals(object obj)
    {
        return this.Equals(obj as IntPair);
    }

    public sealed override bool Equals(RecordBase other)
    {
        // A RecordBase that is not an IntPair turns into null through the object overload, so it
        // never compares equal.
        return this.Equals((object)other);
    }

    public bool Equals(IntPair other)
    {
        if (this == (object)other)
        {
            return true;
        }
        if (!base.Equals(other))
        {
            return false;
        }
        // The base state must match first, and then both ints in order. The pairs (3, 5) and (5,
        // 3) are not equal.
        if (EqualityComparer<int>.Default.Equals(this.first, other.first))
        {
            return EqualityComparer<int>.Default.Equals(this.second, other.second);
        }
        return false;
    }

    /// <summary>
    /// Writes the base record's members and then both ints, as "name = value" separated by
    /// commas; it always writes something.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        if (AppendMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(first)).Append(" = ").Append(first);
        builder.Append(", ").Append(nameof(second)).Append(" = ").Append(second);
        return true;
    }

    /// <summary>
    /// The first int of the pair.
    /// </summary>
    internal int GetFirst()
    {
        return this.first;
    }
}
