/*
 * Base for records compared by type alone. Equality, the == and != operators and the hash code all
 * go through GetComparisonType, so two records with the same comparison type are equal whatever
 * else they hold. ToString builds brace-closed text from two lookup strings and whatever
 * AppendMembers writes. The file also holds a comparer that matches property bags by reference
 * identity.
 */
using System;
using System.Collections.Generic;

internal abstract partial class RecordBase : System.IEquatable<RecordBase>
{
    protected RecordBase()
    {
    }

    /// <summary>
    /// Copy constructor of the derived records; the base holds no state of its own to copy.
    /// </summary>
    protected RecordBase(RecordBase original)
    {
    }

    #region Public Methods

    /// <summary>
    /// Gets a string representation of this <see cref="RecordBase"/>.
    /// </summary>
    /// <returns>string representation of this record</returns>
    public override string ToString()
    {
        // Builds the text as one lookup string, then another, then the members. A single space is
        // added only when AppendMembers returns true, just before the closing brace.
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringLookup.Get(-1029324800));
        builder.Append(StringLookup.Get(-1029323819));

        if (AppendMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Checks whether 2 records are not equal.
    /// </summary>
    /// <param name="left">a record</param>
    /// <param name="right">another record</param>
    /// <returns></returns>
    public static bool operator !=(RecordBase left, RecordBase right)
    {
        // Defined through == so the two operators always agree.
        return !(left == right);
    }

    /// <summary>
    /// Checks whether 2 records are equal.
    /// </summary>
    /// <param name="left">a record</param>
    /// <param name="right">another record</param>
    /// <returns></returns>
    public static bool operator ==(RecordBase left, RecordBase right)
    {
        // The reference check makes two nulls equal. A null left with a non-null right gives
        // false, and otherwise left.Equals decides, which also handles a null right.
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        // Casting to object compares references directly instead of calling this operator again,
        // which would recurse forever.
        if (left as object == null)
        {
            return false;
        }

        return left.Equals(right);
    }

    /// <summary>
    /// Serves as a hash function for a record.
    /// </summary>
    /// <returns>A hash code for the current record</returns>
    public override int GetHashCode()
    {
        // Hashes only the comparison type, the same thing Equals compares, so equal records always
        // share a hash code.
        return EqualityComparer<Type>.Default.GetHashCode(GetComparisonType());
    }

    /// <summary>
    /// Determines whether a record is equal to another object.
    /// </summary>
    /// <param name="obj">object to compare with the current record</param>
    /// <returns>true if the objects are the same, false otherwise</returns>
    public override bool Equals(object obj)
    {
        // Any object that is not a RecordBase becomes null through the as cast and so compares
        // unequal.
        return Equals(obj as RecordBase);
    }

    /// <summary>
    /// Determines whether a record is equal to another <see cref="RecordBase"/>
    /// </summary>
    /// <param name="other">another record of the same type to test</param>
    /// <returns>a value indicating whether this instance is equal to the specified <see cref="RecordBase"/></returns>
    public virtual bool Equals(RecordBase other)
    {
        if (ReferenceEquals(this, other))
            return true;
        if (other as object == null)
            return false;
        // The base version compares only types; an override can add member checks on top.
        return GetComparisonType() == other.GetComparisonType();
    } 
    #endregion

    /// <summary>
    /// The type records are compared by: the record's own type, so records of different types are
    /// never equal.
    /// </summary>
    protected virtual Type GetComparisonType()
    {
        return GetType();
    }

    /// <summary>
    /// Writes the record's members for ToString and tells whether it wrote any; the base record has
    /// none of its own.
    /// </summary>
    protected virtual bool AppendMembers(System.Text.StringBuilder builder)
    {
        return false;
    }
}
