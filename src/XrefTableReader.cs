/*
 * Wraps a stream, with an optional label, after refusing a null stream with NullReferenceException
 * and an empty one with FontException.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class XrefTableReader
{
	Stream stream;
	string label;
	List<FontException> exceptions;
	List<long> offsets = new List<long>();

	public XrefTableReader(Stream input)
	{
		if (input == null)
		{
			throw new System.NullReferenceException(StringLookup.sfz(-1029570675));
		}
		// Reading Length needs a seekable stream; on a stream that cannot seek, Stream.Length
		// throws NotSupportedException before the empty check runs.
		if (input.Length == 0L)
		{
			throw new FontException(StringLookup.sfz(-1029570644));
		}
		stream = input;
	}

	public XrefTableReader(Stream input, string label)
	{
		if (input == null)
		{
			throw new System.NullReferenceException(StringLookup.sfz(-1029570675));
		}
		if (input.Length == 0L)
		{
			throw new FontException(StringLookup.sfz(-1029570644));
		}
		stream = input;
		this.label = label;
	}
}
