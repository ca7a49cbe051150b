/*
 * Scans the packet headers of an image code stream during construction to find how many bytes of
 * each component fit in a byte budget. The budget is read from a header dictionary either as a
 * rate in bits per pixel (Scale) or as a byte count (Pass), and each is converted into the other
 * from the width and height. Packets are then walked with ReadPacketHeader. For each component the
 * scan records packet ends, full lengths, header lengths, running totals and skipped bytes, and
 * moves the reader past each packet. Finally Columns is set from the dictionary or the colour
 * buffer count, and BuildIndex runs when headers are not packed. Running out of stream takes the
 * same finishing path after shrinking the budget.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class StreamAnalyzer : TiledLayoutBase
{
	internal DecodeContext Context;

	private NestedStringMap header;

	private BitStream reader;

	private int[][] packetEnds;

	private int[] skippedLengths;

	private bool isGlobalHeader;

	private int[] initialSkippedLengths;

	private int[][] packetLengths;

	private int[] totalPacketLengths;

	private int[] totalBodyLengths;

	private int firstBodyLength;

	private double totalLength;

	private int headerLength;

	private int bytesRead;

	private int[][] bodyLengths;

	private List<object> items;

	private bool packedHeaders;

	private int remaining;

	private int[] packetCounts;

	private int reservedCount;

	private int[] firstPackets;

	private int currentIndex;

	private int[][] layers;

	private bool stopped;

	private DataModel model;

	private Frame[][][][][] frames;

	private int targetLevel;

	private bool hasMarker;

	private bool singlePass = true;

	internal StreamAnalyzer(DataDecoder streamDictionary, BitStream streamReader, RenderTargetSet file, NestedStringMap headerDictionary, bool isGlobal, DataModel gStruct)
		: base(streamDictionary, file)
	{
		header = headerDictionary;
		isGlobalHeader = isGlobal;
		model = gStruct;
		hasMarker = headerDictionary.Contains(StringLookup.Get(-1029668107));
		headerDictionary.Contains(StringLookup.Get(-1029668126));
		try
		{
			// A value of -1 is stored as float.MaxValue. A missing or non-numeric key leaves Scale
			// unchanged, because both exception types are ignored.
			Scale = headerDictionary.GetFloat(StringLookup.Get(-1029668336));
			if (Scale.Equals(-1f))
			{
				Scale = float.MaxValue;
			}
		}
		catch (FormatException)
		{
		}
		catch (ArgumentException)
		{
		}
		try
		{
			Pass = headerDictionary.GetInt(StringLookup.Get(-1029668323));
		}
		catch (FormatException)
		{
		}
		catch (ArgumentException)
		{
		}
		// When the integer Pass differs from the same key read as a float, Pass is used and Scale
		// is derived from it: Pass 1000 with width 100 and height 80 gives 8000 / 100 / 80 = 1.0.
		// Otherwise Pass is derived from Scale: Scale 2 on 100 by 80 gives 16000 / 8 = 2000 bytes.
		if (Pass != headerDictionary.Clone().GetFloat(StringLookup.Get(-1029668323)))
		{
			Scale = Pass * 8f / streamDictionary.GetWidth() / (streamDictionary.GetHeight() * 1f);
		}
		else
		{
			Pass = (int)(Scale * streamDictionary.GetWidth() * streamDictionary.GetHeight()) / 8;
			// A negative result becomes int.MaxValue, so it does not block every packet.
			if (Pass < 0)
			{
				Pass = int.MaxValue;
			}
		}
		// Headers count as packed when the dictionary lacks this key. This flag decides how each
		// packet is charged to the budget and whether BuildIndex runs.
		packedHeaders = !headerDictionary.Contains(StringLookup.Get(-1029668126));
		int mode = 0;
		try
		{
			mode = headerDictionary.GetInt(StringLookup.Get(-1029668344));
		}
		catch (FormatException)
		{
		}
		catch (ArgumentException)
		{
		}
		try
		{
			targetLevel = headerDictionary.GetInt(StringLookup.Get(-1029668295));
		}
		catch (FormatException)
		{
		}
		catch (ArgumentException)
		{
		}
		reader = streamReader;
		Context = new DecodeContext(file, streamDictionary, streamReader, this, packedHeaders, mode);
		// Every per-component table is sized by Total, so any component value returned by
		// ReadPacketHeader must be below Total.
		firstPackets = new int[Total];
		totalPacketLengths = new int[Total];
		packetLengths = new int[Total][];
		layers = new int[Total][];
		packetEnds = new int[Total][];
		packetCounts = new int[Total];
		totalBodyLengths = new int[Total];
		bodyLengths = new int[Total][];
		skippedLengths = new int[Total];
		initialSkippedLengths = new int[Total];
		streamDictionary.codeLengths = new int[Total];
		int component = 0;
		int packetIndex = 0;
		int readCount = 0;
		int start = streamDictionary.expectedLength;
		// headerLength counts the bytes the reader has already passed beyond expectedLength. In
		// mode -1 these bytes count against the budget from the start. In any other mode Stage
		// starts at 0.
		headerLength = reader.GetPosition() - start;
		bytesRead = headerLength;
		if (mode == -1)
		{
			Stage = headerLength;
		}
		else
		{
			Stage = 0;
		}
		totalLength = 0.0;
		remaining = Total;
		try
		{
			// Each pass of the loop reads one packet header, records where it ends and how long it
			// is, charges it to the budget and seeks to the next packet. While singlePass is set,
			// the loop stops after one packet.
			while (remaining != 0)
			{
				int packetStart = reader.GetPosition();
				try
				{
					component = ReadPacketHeader();
					if (stopped)
					{
						break;
					}
					packetIndex = packetCounts[component];
					if (singlePass)
					{
						// In single-pass mode the packet is taken to run to two bytes before the
						// end of the stream.
						packetLengths[component][packetIndex] = reader.GetLength() - 2 - packetStart;
					}
				}
				catch (EndOfStreamException)
				{
					// Running out of data inside a header marks the packet as ending at the stream
					// length. The error is then rethrown to the outer EndOfStreamException handler.
					packetEnds[component][packetIndex] = reader.GetLength();
					throw;
				}
				int position = reader.GetPosition();
				// With packed headers in mode -1, a header that ends beyond the budget stops the
				// scan before this packet is counted.
				if (packedHeaders && mode == -1 && position - start > Pass)
				{
					packetEnds[component][packetIndex] = reader.GetLength();
					break;
				}
				packetEnds[component][packetIndex] = position;
				// bodyLengths holds the bytes ReadPacketHeader consumed, while packetLengths holds
				// the whole packet.
				bodyLengths[component][packetIndex] = position - packetStart;
				totalPacketLengths[component] += packetLengths[component][packetIndex];
				totalBodyLengths[component] += bodyLengths[component][packetIndex];
				totalLength += packetLengths[component][packetIndex];
				if (packedHeaders)
				{
					// The packet that would overshoot Pass is still charged its header bytes, and
					// skippedLengths gains Pass minus the new Stage. For example, Stage 100, Pass
					// 500, packet 450 and header 50 give Stage 150 and 350 skipped. A packet that
					// fits adds its length minus its header to skippedLengths.
					if (Stage + packetLengths[component][packetIndex] > Pass)
					{
						Stage += bodyLengths[component][packetIndex];
						bytesRead += bodyLengths[component][packetIndex];
						skippedLengths[component] += Pass - Stage;
						break;
					}
					Stage += bodyLengths[component][packetIndex];
					bytesRead += bodyLengths[component][packetIndex];
					skippedLengths[component] += packetLengths[component][packetIndex] - bodyLengths[component][packetIndex];
				}
				else
				{
					// Without packed headers, only the header bytes count against the budget.
					if (Stage + bodyLengths[component][packetIndex] > Pass)
					{
						break;
					}
					Stage += bodyLengths[component][packetIndex];
					bytesRead += bodyLengths[component][packetIndex];
				}
				if (readCount == 0)
				{
					firstBodyLength = bodyLengths[component][packetIndex];
				}
				packetCounts[component]++;
				// Seeking to packetStart plus the packet length puts the reader on the next header
				// and skips the rest of this packet.
				reader.Seek(packetStart + packetLengths[component][packetIndex]);
				remaining--;
				readCount++;
				if (singlePass)
				{
					break;
				}
			}
		}
		catch (EndOfStreamException)
		{
			int length = reader.GetLength();
			// When the stream is shorter than the budget, Pass shrinks to the stream length and
			// Scale is recomputed with the same formula as above.
			if (length < Pass)
			{
				Pass = length;
				Scale = Pass * 8f / streamDictionary.GetWidth() / (streamDictionary.GetHeight() * 1f);
			}
			if (!packedHeaders)
			{
				BuildIndex();
			}
			// Columns comes from the dictionary, or defaults to the colour buffer count when the
			// key is absent. A negative or non-numeric value raises ArgumentException, and any
			// value is capped at that count. The normal path below repeats these steps.
			if (headerDictionary.Get(StringLookup.Get(-1029668242)) == null)
			{
				Columns = file.ColorBuffer.GetCount();
			}
			else
			{
				try
				{
					Columns = headerDictionary.GetInt(StringLookup.Get(-1029668242));
					if (Columns < 0)
					{
						throw new ArgumentException(StringLookup.Get(-1029668456) + Columns);
					}
				}
				catch (FormatException)
				{
					throw new ArgumentException(StringLookup.Get(-1029668438) + headerDictionary.Get(StringLookup.Get(-1029668242)));
				}
			}
			int limit = file.ColorBuffer.GetCount();
			if (Columns > limit)
			{
				Columns = limit;
			}
			for (int i = 0; i < Total; i++)
			{
				// initialSkippedLengths keeps a copy of the skip totals as they stood when the
				// scan ended.
				initialSkippedLengths[i] = skippedLengths[i];
			}
			return;
		}
		// This point is reached when the loop ends by break or because remaining ran out, and
		// remaining is then cleared.
		remaining = 0;
		if (headerDictionary.Get(StringLookup.Get(-1029668242)) == null)
		{
			Columns = file.ColorBuffer.GetCount();
		}
		else
		{
			try
			{
				Columns = headerDictionary.GetInt(StringLookup.Get(-1029668242));
				if (Columns < 0)
				{
					throw new ArgumentException(StringLookup.Get(-1029668456) + Columns);
				}
			}
			catch (FormatException)
			{
				throw new ArgumentException(StringLookup.Get(-1029668438) + headerDictionary.Get(StringLookup.Get(-1029668242)));
			}
		}
		int maxColumns = file.ColorBuffer.GetCount();
		if (Columns > maxColumns)
		{
			Columns = maxColumns;
		}
		if (!packedHeaders)
		{
			BuildIndex();
		}
		else if (reader.GetPosition() >= Pass)
		{
			Stage += 2;
		}
		for (int i = 0; i < Total; i++)
		{
			initialSkippedLengths[i] = skippedLengths[i];
		}
	}
}
