/*
 * SoundData: the sound object of a sound annotation or sound action (a /Sound stream): the sample
 * bytes, the file they came from, and the stream's sampling entries with the PDF defaults.
 */
using System.IO;

/// <summary>
/// A sound: sample data, or the name of the file that holds it.
/// </summary>
internal sealed class SoundData : ColumnSpecBase
{
	internal byte[] Data = new byte[0];

	internal string FileName = string.Empty;

	/// <summary>
	/// Samples per second (/R), channels (/C), bits per sample (/B).
	/// </summary>
	internal float Rate = 22050f;

	internal int Channels = 1;

	internal int Bits = 8;

	internal SoundData()
	{
	}

	/// <summary>
	/// Copies the stream's remaining bytes as the sample data.
	/// </summary>
	internal SoundData(Stream stream)
	{
		using (MemoryStream buffer = new MemoryStream())
		{
			stream.CopyTo(buffer);
			Data = buffer.ToArray();
		}
	}

	/// <summary>
	/// A sound named by a file. With inDocument true the samples already sit in the document and
	/// only the name is kept; otherwise the file's bytes are read.
	/// </summary>
	internal SoundData(string fileName, bool inDocument)
	{
		FileName = fileName;
		if (!inDocument)
		{
			Data = File.ReadAllBytes(fileName);
		}
	}
}
