/*
 * Keeps the stream passed to the constructor and exposes it, unchanged, through the BaseStream
 * field.
 */
using System.IO;
using SelectPdf;

internal class StreamWrapper3
{
	/// <summary>
	/// <b>Initializes a new instance of the StreamWrapper3 class.</b>
	/// </summary>
	/// <param name="stream">The input stream</param>
	internal StreamWrapper3(Stream stream)
	{
		BaseStream = stream;
	}

	/// <summary>
	/// The input stream
	/// </summary>
	internal Stream BaseStream;
}
