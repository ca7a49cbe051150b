/*
 * Holds separate read and write buffers, each allocated at the size the connection settings
 * report. The read and write counters both start at 1.
 */
#pragma warning disable
internal sealed class BufferPair : IStreamWriter2
{
	private long writeCounter;

	private long readCounter;

	private ConnectionSettings2 settings;

	private byte[] writeBuffer;

	private byte[] readBuffer;

	internal BufferPair(ConnectionSettings2 connectionSettings)
	{
		settings = connectionSettings;
		readBuffer = new byte[connectionSettings.GetDigestSize()];
		readCounter = 1L;
		writeBuffer = new byte[connectionSettings.GetDigestSize()];
		writeCounter = 1L;
	}
}
