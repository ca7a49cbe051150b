/*
 * Holds separate read and write buffers, each allocated at the size the connection settings
 * report. The read and write counters both start at 1.
 */
#pragma warning disable
internal sealed class BufferPair : IRandomGenerator
{
	private long writeCounter;

	private long readCounter;

	private DigestBase settings;

	private byte[] writeBuffer;

	private byte[] readBuffer;

	internal BufferPair(DigestBase connectionSettings)
	{
		settings = connectionSettings;
		readBuffer = new byte[connectionSettings.GetDigestSize()];
		readCounter = 1L;
		writeBuffer = new byte[connectionSettings.GetDigestSize()];
		writeCounter = 1L;
	}

	/// <summary>
	/// Mixes seed material into the seed: seed = digest(material || seed).
	/// </summary>
	public void Write(byte[] buffer)
	{
		lock (this)
		{
			settings.BlockUpdate(buffer, 0, buffer.Length);
			settings.BlockUpdate(readBuffer, 0, readBuffer.Length);
			settings.DoFinal(readBuffer, 0);
		}
	}

	/// <summary>
	/// Mixes a number into the seed: seed = digest(number || seed).
	/// </summary>
	public void Write(long value)
	{
		lock (this)
		{
			AddCounter(value);
			settings.BlockUpdate(readBuffer, 0, readBuffer.Length);
			settings.DoFinal(readBuffer, 0);
		}
	}

	/// <summary>
	/// Fills the whole buffer with random bytes.
	/// </summary>
	public void WriteRaw(byte[] buffer)
	{
		Write(buffer, 0, buffer.Length);
	}

	/// <summary>
	/// Fills count bytes from offset with output states: each state is digest(counter || state ||
	/// seed); every tenth state the seed is cycled as well.
	/// </summary>
	public void Write(byte[] buffer, int offset, int count)
	{
		lock (this)
		{
			int used = 0;
			NextState();
			for (int i = offset; i < offset + count; i++)
			{
				if (used == writeBuffer.Length)
				{
					NextState();
					used = 0;
				}
				buffer[i] = writeBuffer[used++];
			}
		}
	}

	private void NextState()
	{
		AddCounter(writeCounter++);
		settings.BlockUpdate(writeBuffer, 0, writeBuffer.Length);
		settings.BlockUpdate(readBuffer, 0, readBuffer.Length);
		settings.DoFinal(writeBuffer, 0);
		if (writeCounter % 10 == 0)
		{
			settings.BlockUpdate(readBuffer, 0, readBuffer.Length);
			AddCounter(readCounter++);
			settings.DoFinal(readBuffer, 0);
		}
	}

	/// <summary>
	/// Feeds the eight bytes of a counter, low byte first.
	/// </summary>
	private void AddCounter(long counter)
	{
		for (int i = 0; i < 8; i++)
		{
			settings.Update((byte)counter);
			counter >>= 8;
		}
	}
}
