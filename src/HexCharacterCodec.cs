using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed class HexCharacterCodec : ByteEncoderBase
{
	private static readonly byte[] encodingTable = new byte[16]
	{
		48, 49, 50, 51, 52, 53, 54, 55, 56, 57,
		97, 98, 99, 100, 101, 102
	};

	/// <summary>
	/// Built from the 16-byte encoding table when the type loads, so decoding always matches the
	/// encoding table.
	/// </summary>
	private static readonly byte[] decodingTable = BuildDecodingTable(encodingTable);
}
