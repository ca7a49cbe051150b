/*
 * Holds an identifier as text and, when built from bytes, as its encoded contents. Text input is
 * checked whole, and a child is formed by joining a checked branch to its parent's id with a
 * separator.
 */
using System;

internal sealed partial class ObjectIdentifier : EncodedValue2
{
	internal ObjectIdentifier(string identifier)
	{
		if (identifier == null)
		{
			// Null is rejected before validation so the caller gets ArgumentNullException rather
			// than a format error.
			throw new ArgumentNullException(StringLookup.Get(-1029562160));
		}
		if (!this.IsValidIdentifier(identifier))
		{
			throw new FormatException(StringLookup.Get(-1029562147));
		}
		this.id = identifier;
	}

	internal ObjectIdentifier(ObjectIdentifier parent, string branch)
	{
		// Only the branch is validated; the parent's id is assumed to be well formed already.
		if (!this.IsValidBranch(branch, 0))
		{
			throw new ArgumentException(StringLookup.Get(-1029562164));
		}
		this.id = parent.GetId() + StringLookup.Get(-1029362036) + branch;
	}

	internal ObjectIdentifier(byte[] contents)
	{
		this.id = this.ParseContents(contents);
		// The contents are stored as a clone, so later changes to the caller's array do not reach
		// this object.
		this.contents = ByteArrayHelper.Clone(contents);
	}

	public override string ToString()
	{
		return this.id;
	}

	private static readonly ObjectIdentifier[] cache = new ObjectIdentifier[1024];

	private string id;

	private byte[] contents;
}
