/// <summary>
/// Sink that reports whether it is open or complete and writes a length through an ArchiveCipher.
/// </summary>
internal interface IStreamSink
{
	bool IsOpen();

	bool IsComplete();

	void Write(ArchiveCipher cipher, long length);
}
