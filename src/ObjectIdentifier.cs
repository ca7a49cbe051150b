/*
 * Holds an identifier as text and, when built from bytes, as its encoded contents. Text input is
 * checked whole, and a child is formed by joining a checked branch to its parent's id with a
 * separator.
 */
using System;

internal sealed partial class ObjectIdentifier : Asn1ValueBase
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

	internal string GetId()
	{
		return this.id;
	}

	/// <summary>
	/// The child identifier made of this one and the given branch.
	/// </summary>
	internal ObjectIdentifier Branch(string branch)
	{
		return new ObjectIdentifier(this, branch);
	}

	internal static ObjectIdentifier GetInstance(object obj)
	{
		if (obj == null || obj is ObjectIdentifier)
		{
			return (ObjectIdentifier)obj;
		}
		if (obj is IdentifiedValue value && value.Identity() is ObjectIdentifier identifier)
		{
			return identifier;
		}
		if (obj is byte[] bytes)
		{
			return GetInstance(FromBytes(bytes));
		}
		throw new ArgumentException(StringLookup.Get(-1029562164));
	}

	/// <summary>
	/// A whole identifier: branches joined by dots, at least two. A branch is digits in a real
	/// identifier; where the text of an identifier is one of the code's hidden strings, its
	/// placeholder (word characters) stands as a single opaque branch, so such identifiers can
	/// still serve as keys; only their DER encoding needs real digits.
	/// </summary>
	private bool IsValidIdentifier(string identifier)
	{
		if (identifier.Length == 0)
		{
			return false;
		}
		if (identifier.IndexOf('.') < 0)
		{
			return identifier[0] == '_' && this.IsValidBranch(identifier, 0);
		}
		return this.IsValidBranch(identifier, 0);
	}

	/// <summary>
	/// Branches from start on: non-empty runs of letters, digits or '_' separated by single dots;
	/// a numeric branch has no leading zero.
	/// </summary>
	private bool IsValidBranch(string branch, int start)
	{
		int runStart = start;
		for (int i = start; i <= branch.Length; i++)
		{
			if (i == branch.Length || branch[i] == '.')
			{
				int length = i - runStart;
				if (length == 0 || (length > 1 && branch[runStart] == '0'))
				{
					return false;
				}
				runStart = i + 1;
			}
			else if (!char.IsLetterOrDigit(branch[i]) && branch[i] != '_')
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Decodes DER contents: base-128 subidentifiers, the first one holding the first two arcs
	/// (40 * first + second).
	/// </summary>
	private string ParseContents(byte[] contents)
	{
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		System.Numerics.BigInteger value = 0;
		bool first = true;
		foreach (byte b in contents)
		{
			value = (value << 7) | (b & 0x7F);
			if ((b & 0x80) != 0)
			{
				continue;
			}
			if (first)
			{
				int head = value < 80 ? (int)(value / 40) : 2;
				text.Append(head).Append('.').Append(value - head * 40);
				first = false;
			}
			else
			{
				text.Append('.').Append(value);
			}
			value = 0;
		}
		return text.ToString();
	}

	/// <summary>
	/// The DER contents of the identifier; throws FormatException when a branch is not a number
	/// (a hidden-string placeholder).
	/// </summary>
	private byte[] GetContents()
	{
		if (this.contents != null)
		{
			return this.contents;
		}
		string[] parts = this.id.Split('.');
		System.IO.MemoryStream output = new System.IO.MemoryStream();
		for (int i = 1; i < parts.Length; i++)
		{
			System.Numerics.BigInteger arc = System.Numerics.BigInteger.Parse(parts[i], System.Globalization.NumberStyles.None);
			if (i == 1)
			{
				arc += System.Numerics.BigInteger.Parse(parts[0], System.Globalization.NumberStyles.None) * 40;
			}
			System.Collections.Generic.List<byte> groups = new System.Collections.Generic.List<byte>();
			do
			{
				groups.Insert(0, (byte)((int)(arc & 0x7F) | (groups.Count > 0 ? 0x80 : 0)));
				arc >>= 7;
			} while (arc > 0);
			output.Write(groups.ToArray(), 0, groups.Count);
		}
		this.contents = output.ToArray();
		return this.contents;
	}

	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0, (int)ValueKind.ObjectIdentifier, this.GetContents());
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		return this.id == ((ObjectIdentifier)other).id;
	}

	public override int GetKind()
	{
		return (int)ValueKind.ObjectIdentifier;
	}

	/// <summary>
	/// Hashes the text, so identifiers whose text is a hidden-string placeholder work as keys.
	/// </summary>
	internal override int ComputeHashCode()
	{
		return this.id.GetHashCode();
	}

	private static readonly ObjectIdentifier[] cache = new ObjectIdentifier[1024];

	private string id;

	private byte[] contents;
}
