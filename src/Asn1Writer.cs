/*
 * Keeps the stream passed to the constructor and exposes it, unchanged, through the BaseStream
 * field.
 */
using System.IO;
using SelectPdf;

internal class Asn1Writer
{
	/// <summary>
	/// <b>Initializes a new instance of the Asn1Writer class.</b>
	/// </summary>
	/// <param name="stream">The input stream</param>
	internal Asn1Writer(Stream stream)
	{
		BaseStream = stream;
	}

	/// <summary>
	/// The input stream
	/// </summary>
	internal Stream BaseStream;
}
