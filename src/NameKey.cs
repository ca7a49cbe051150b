internal sealed partial class NameKey : RecordBase, System.IEquatable<NameKey>
{
	private readonly string name;

	public NameKey(string name)
	{
		this.name = name;
	}

	private NameKey(NameKey other) : base(other)
	{
		name = other.name;
	}

	public override string ToString()
	{
		// The text is built from a prefix, a second fixed part, then whatever the helper appends.
		// A space goes before the closing brace only when the helper returns true.
		System.Text.StringBuilder sb = new System.Text.StringBuilder(StringLookup.sfz(-1029323950));
		sb.Append(StringLookup.sfz(-1029323819));
		if (AppendMembers(sb))
		{
			sb.Append(' ');
		}
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// Returns a value that indicates whether two keys are not equal.
	/// </summary>
	public static bool operator !=(NameKey left, NameKey right)
	{
		return !(left == right);
	}

	/// <summary>
	/// Returns a value that indicates whether two keys are equal.
	/// </summary>
	public static bool operator ==(NameKey left, NameKey right)
	{
		// The same reference, including both sides null, counts as equal. A null left side with a
		// non-null right side does not.
		if (left == (object)right)
		{
			return true;
		}
		if ((object)left == null)
		{
			return false;
		}
		// A null right side still reaches Equals(NameKey) on the left instance.
		return left.Equals(right);
	}

	public override int GetHashCode()
	{
		// Combines the base hash, multiplied by -1521134295, with the hash of the name. A null
		// name contributes 0.
		return base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(name);
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as NameKey);
	}

	/// <summary>
	/// Returns a value that indicates whether this key is equal to the specified record.
	/// </summary>
	public sealed override bool Equals(RecordBase other)
	{
		// This goes through the virtual Equals(object), so a RecordBase that is not a NameKey
		// arrives in Equals(NameKey) as null.
		return this.Equals((object)other);
	}

	/// <summary>
	/// Returns a value that indicates whether this key is equal to the specified key.
	/// </summary>
	public bool Equals(NameKey other)
	{
		if (this == (object)other)
		{
			return true;
		}
		// The base state must match before the names are compared. Names are compared ordinally,
		// using the default string comparer.
		if (!base.Equals(other))
		{
			return false;
		}
		return System.Collections.Generic.EqualityComparer<string>.Default.Equals(name, other.name);
	}
}
