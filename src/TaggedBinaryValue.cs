/*
 * Immutable record that pairs a KeyedValueList of properties with a byte array and adds value
 * equality on top of RecordBase. All equality entry points end in Equals(TaggedBinaryValue), which
 * checks the base record first, then the properties and then the data array. The properties are
 * compared through KeyedValueList's own equality. Arrays compare by reference, so two records
 * built from separate arrays with identical bytes are unequal, and GetHashCode mirrors this by
 * hashing the array reference.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Represents keyed values together with binary data.
/// </summary>
internal sealed class TaggedBinaryValue : RecordBase, IEquatable<TaggedBinaryValue>
{
    private readonly KeyedValueList properties;

    /// <summary>
    /// Held by reference without copying; writing into the array later changes this record's
    /// content but not its hash, because the hash comes from the array reference.
    /// </summary>
    private readonly byte[] data;

    /// <summary>
    /// Initializes a new instance with the given keyed values and data.
    /// </summary>
    /// <param name="properties">The keyed values.</param>
    /// <param name="data">The binary data.</param>
    public TaggedBinaryValue(KeyedValueList properties, byte[] data)
    {
        this.properties = properties;
        this.data = data;
    }

    /// <summary>
    /// Copy constructor: the copy shares both the properties object and the same byte array.
    /// </summary>
    TaggedBinaryValue(TaggedBinaryValue original)
        : base(original)
    {
        this.properties = original.properties;
        this.data = original.data;
    }

    /// <summary>
    /// Converts the object to its string representation.
    /// </summary>
    /// <returns>The string representation of the object.</returns>
    public override string ToString()
    {
        var builder = new StringBuilder(StringLookup.sfz(-1029324587));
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
    /// <param name="left">The first <see cref="TaggedBinaryValue" /> to compare.</param>
    /// <param name="right">The second <see cref="TaggedBinaryValue" /> to compare.</param>
    /// <returns><c>true</c> if the objects are not equal; otherwise, <c>false</c>.</returns>
    public static bool operator !=(TaggedBinaryValue left, TaggedBinaryValue right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Checks if the objects are equal.
    /// </summary>
    /// <param name="left">The first <see cref="TaggedBinaryValue" /> to compare.</param>
    /// <param name="right">The second <see cref="TaggedBinaryValue" /> to compare.</param>
    /// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
    public static bool operator ==(TaggedBinaryValue left, TaggedBinaryValue right)
    {

        // Both null, or the same instance, is equal; a null left side with a non-null right side
        // is unequal; otherwise the instance Equals decides.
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
    /// <returns>A hash code for the current <see cref="TaggedBinaryValue" />.</returns>
    public override int GetHashCode()
    {
        // Folds three hashes with one multiplier as (h * -1521134295 + p) * -1521134295 + d, where
        // h is the base hash, p the properties hash and d the array's reference hash; overflow
        // wraps.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<KeyedValueList>.Default.GetHashCode(this.properties)) * -1521134295
            + EqualityComparer<byte[]>.Default.GetHashCode(this.data);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the <see cref="TaggedBinaryValue" />.
    /// </summary>
    /// <param name="obj">The object to compare with the current <see cref="TaggedBinaryValue" />.</param>
    /// <returns><c>true</c> if the specified object is equal to the current <see cref="TaggedBinaryValue" />; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
        return Equals(obj as TaggedBinaryValue);
    }

    /// <summary>
    /// Determines whether the specified <see cref="RecordBase" /> is equal to the current
    /// <see cref="TaggedBinaryValue" />.
    /// </summary>
    /// <param name="obj">The <see cref="RecordBase" /> to compare with the current <see cref="TaggedBinaryValue" />.</param>
    /// <returns><c>true</c> if the specified <see cref="RecordBase" /> is equal to the current
    /// <see cref="TaggedBinaryValue" />; otherwise, <c>false</c>.</returns>
    public sealed override bool Equals(RecordBase obj)
    {
        return this.Equals(obj as TaggedBinaryValue);
    }

    /// <summary>
    /// Determines whether the specified <see cref="TaggedBinaryValue" /> is equal to the current
    /// <see cref="TaggedBinaryValue" />.
    /// </summary>
    /// <param name="other">The <see cref="TaggedBinaryValue" /> to compare with the current <see cref="TaggedBinaryValue" />.</param>
    /// <returns><c>true</c> if the specified <see cref="TaggedBinaryValue" /> is equal to the current
    /// <see cref="TaggedBinaryValue" />; otherwise, <c>false</c>.</returns>
    public bool Equals(TaggedBinaryValue other)
    {
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (!base.Equals(other))
        {
            return false;
        }

        // The properties are compared first with KeyedValueList equality, which itself compares
        // list references; the data arrays are compared only when the properties match.
        return EqualityComparer<KeyedValueList>.Default.Equals(properties, other.properties)
            && EqualityComparer<byte[]>.Default.Equals(data, other.data);
    }
}
