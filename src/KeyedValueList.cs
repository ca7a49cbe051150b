/*
 * Immutable record that wraps a list of string-keyed RecordBase values and adds value equality on
 * top of RecordBase's equality. Every equality path ends in Equals(KeyedValueList): the two
 * operators, the object overload and the RecordBase overload. That method asks the base record
 * first and then compares the stored list. List<T> keeps reference equality, so two instances are
 * equal only when they hold the very same list object, not just equal contents. GetHashCode
 * follows the same rule and so stays consistent with Equals.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Represents a record holding a list of keyed values.
/// </summary>
internal sealed class KeyedValueList : RecordBase, IEquatable<KeyedValueList>
{
    /// <summary>
    /// Stored as passed in, without copying, so changes the caller later makes to the list show
    /// through this record.
    /// </summary>
    private readonly List<KeyValuePair<string, RecordBase>> entries;

    /// <summary>
    /// Initializes a new instance with the given keyed values.
    /// </summary>
    /// <param name="entries">The keyed values.</param>
    public KeyedValueList(List<KeyValuePair<string, RecordBase>> entries)
    {
        this.entries = entries;
    }

    /// <summary>
    /// Copy constructor: the copy shares the original's list object, so the two compare equal on
    /// the list part.
    /// </summary>
    KeyedValueList(KeyedValueList original)
        : base(original)
    {
        this.entries = original.entries;
    }

    /// <summary>
    /// Converts the object to its string representation.
    /// </summary>
    /// <returns>The string representation of the object.</returns>
    public override string ToString()
    {
        var builder = new StringBuilder(StringLookup.sfz(-1029323797));
        builder.Append(StringLookup.sfz(-1029323819));
        // A space goes before the closing brace only when this call on the builder returns true.
        if (AppendMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Checks if the objects are not equal.
    /// </summary>
    /// <param name="left">The first <see cref="KeyedValueList" /> to compare.</param>
    /// <param name="right">The second <see cref="KeyedValueList" /> to compare.</param>
    /// <returns><c>true</c> if the objects are not equal; otherwise, <c>false</c>.</returns>
    public static bool operator !=(KeyedValueList left, KeyedValueList right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Checks if the objects are equal.
    /// </summary>
    /// <param name="left">The first <see cref="KeyedValueList" /> to compare.</param>
    /// <param name="right">The second <see cref="KeyedValueList" /> to compare.</param>
    /// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
    public static bool operator ==(KeyedValueList left, KeyedValueList right)
    {
        // The same reference, including both null, is equal; a null left side with a non-null
        // right side is unequal; otherwise the instance Equals decides.
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        if (left is null)
        {
            return false;
        }

        return left.Equals(right);
    }

    /// <summary>
    /// Serves as a hash function for this type.
    /// </summary>
    /// <returns>A hash code for the current <see cref="KeyedValueList" />.</returns>
    public override int GetHashCode()
    {
        // Combines the base hash h and the list hash e as h * -1521134295 + e, which wraps on
        // overflow in the default unchecked context; e is the list's reference hash.
        return base.GetHashCode() * -1521134295 + EqualityComparer<List<KeyValuePair<string, RecordBase>>>.Default.GetHashCode(this.entries);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the <see cref="KeyedValueList" />.
    /// </summary>
    /// <param name="obj">The object to compare with the current <see cref="KeyedValueList" />.</param>
    /// <returns><c>true</c> if the specified object is equal to the current <see cref="KeyedValueList" />; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
        return Equals(obj as KeyedValueList);
    }

    /// <summary>
    /// Determines whether the specified <see cref="RecordBase" /> is equal to the current
    /// <see cref="KeyedValueList" />.
    /// </summary>
    /// <param name="obj">The <see cref="RecordBase" /> to compare with the current <see cref="KeyedValueList" />.</param>
    /// <returns><c>true</c> if the specified <see cref="RecordBase" /> is equal to the current
    /// <see cref="KeyedValueList" />; otherwise, <c>false</c>.</returns>
    public sealed override bool Equals(RecordBase obj)
    {
        return this.Equals(obj as KeyedValueList);
    }

    /// <summary>
    /// Determines whether the specified <see cref="KeyedValueList" /> is equal to the current
    /// <see cref="KeyedValueList" />.
    /// </summary>
    /// <param name="other">The <see cref="KeyedValueList" /> to compare with the current <see cref="KeyedValueList" />.</param>
    /// <returns><c>true</c> if the specified <see cref="KeyedValueList" /> is equal to the current
    /// <see cref="KeyedValueList" />; otherwise, <c>false</c>.</returns>
    public bool Equals(KeyedValueList other)
    {
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The base record must match before the list is looked at.
        if (!base.Equals(other))
        {
            return false;
        }

        // The default comparer compares the two lists by reference, not element by element.
        return EqualityComparer<List<KeyValuePair<string, RecordBase>>>.Default.Equals(entries, other.entries);
    }

    /// <summary>
    /// Each of these holders carries a single public mutable string field.
    /// </summary>
    private sealed class LabelHolder
    {
        public string Label;
    }

    private sealed class TextHolder
    {
        public string Text;
    }

    private sealed class MarkerHolder
    {
        public string Marker;
    }
}
