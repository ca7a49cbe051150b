/*
 * An element that wraps a stream's data in a SoundData, with volume 1 and its repeat, mix and sync
 * flags off.
 */
using System;
using System.IO;

internal sealed class StreamRenderer : ElementBase
{
	private float volume = 1f;

	private SoundData sound;

	private bool isRepeating;

	private bool isMixed;

	private bool isSynchronous;

	public StreamRenderer(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029579675));
		}
		sound = new SoundData(stream);
	}
}
