/*
 * BinaryStringReader: the class BinaryStringReader.
 * (Moved unchanged out of Form.cs, which is not compiled yet.)
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class BinaryStringReader
{
	private BinaryReader reader;

	/// <summary>
	/// The encoding is looked up by name during field initialization, before the constructor body
	/// runs. An unknown name therefore throws at construction, even before the null check on the
	/// reader.
	/// </summary>
	private readonly Encoding encoding = Encoding.GetEncoding(StringLookup.sfz(-1029277809));

	#region PreBuild

	public BinaryStringReader(BinaryReader binaryReader)
	{
		if (binaryReader == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029605172));
		}
		// The reader is kept by reference, so reads through this object advance the caller's
		// stream position too.
		reader = binaryReader;
	}

	#endregion
}
