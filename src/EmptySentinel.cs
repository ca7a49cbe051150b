/*
 * Record type with one shared Empty instance. Its text form is built from looked-up strings, then
 * a space if HasContent reports content, then a closing brace. All equality paths end in
 * Equals(EmptySentinel): the operators, Equals(object) and Equals(RecordBase) all reach it. That
 * method treats the same reference as equal and otherwise defers to the base comparison.
 */
using System;
using System.Text;

internal sealed partial class EmptySentinel : RecordBase, IEquatable<EmptySentinel>
{
    #region Methods
    public static readonly EmptySentinel Empty = new EmptySentinel();
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(StringLookup.sfz(-1029323996));
        stringBuilder.Append(StringLookup.sfz(-1029323819));
        if (this.AppendMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }
    public static bool operator !=(EmptySentinel c, EmptySentinel x)
    {
        return !(c == x);
    }
    public static bool operator ==(EmptySentinel c, EmptySentinel x)
    {
        // The reference check makes two nulls equal, and a null left side against a non-null right
        // side is false without calling Equals.
        if (c == (object)x)
        {
            return true;
        }
        if ((object)c == null)
        {
            return false;
        }
        return c.Equals(x);
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    public override bool Equals(object c)
    {
        return this.Equals(c as EmptySentinel);
    }
    public sealed override bool Equals(RecordBase c)
    {
        // Casting to object sends the call to Equals(object), where a RecordBase that is not an
        // EmptySentinel becomes null.
        return this.Equals((object)c);
    }
    public bool Equals(EmptySentinel c)
    {
        if (this == (object)c)
        {
            return true;
        }
        return base.Equals(c);
    }
    #endregion
}
