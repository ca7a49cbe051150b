/*
 * Opens a seekable PDF stream and locates its trailer. The constructor finds the header, checks
 * for an end marker near the file end, finds startxref and the xref offset it names, then parses
 * the trailer and follows its Prev chain through older sections. When expected keywords are
 * missing, it either throws or, if the options permit, passes objectCache to the lexer's RebuildObjectOffsets and
 * sets isRepaired. Recovery mode can switch on partway through, and doing so also rewrites the
 * caller's PdfReader flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

internal sealed partial class PdfDocumentReader
{
	private struct IntPair
	{
		public int First;

		public int Second;

		public IntPair(int c, int x)
		{
			First = c;
			Second = x;
		}

		public IntPair(int c)
		{
			First = 0;
			Second = c;
		}
	}

	[Serializable]
	private sealed class SortComparers
	{
		public static Comparison<KeyValuePair<long, long>> SortComparison;

		public static readonly SortComparers Default = new SortComparers();
	}

	private Stream stream;

	private ObjectReader objectReader;

	private PdfLexer lexer;

	internal Dictionary<long, LongHandle> objectCache;

	private PropertyBag trailer;

	private ItemWrapper itemWrapper;

	private long currentOffset;

	private ArchiveCipher cipher;

	private PdfReader readerOptions;

	internal long xrefOffset;

	internal long trailerOffset;

	internal long startXrefOffset;

	private bool isRepaired;

	/// <summary>
	/// Copied from IsStrict, not AllowRecovery; recoveryEnabled holds AllowRecovery.
	/// </summary>
	internal bool allowRecovery;

	private long headerOffset;

	internal bool hasDiagnostics;

	private bool recoveryEnabled;

	internal bool needsRecovery;

	internal bool isFallback;

	private List<long> compressedNumbers;

	private List<long> previousOffsets;

	private Dictionary<long, long> offsetMap;

	private Dictionary<PdfStreamObject, PdfLexer> lexersByStream = new Dictionary<PdfStreamObject, PdfLexer>();

	private Dictionary<long, PdfStreamObject> streamsByNumber = new Dictionary<long, PdfStreamObject>();

	private Dictionary<long, List<LongHandle>> packedEntries = new Dictionary<long, List<LongHandle>>();

	internal Dictionary<PdfStreamObject, long[]> offsetsByKey = new Dictionary<PdfStreamObject, long[]>();

	private readonly Dictionary<PdfStreamObject, Dictionary<long, long>> streamOffsets = new Dictionary<PdfStreamObject, Dictionary<long, long>>();

	/// <summary>
	/// -1 means no recovered offset; when one is set, it replaces the xref offset after a repair.
	/// </summary>
	internal long recoveredOffset = -1L;

	private readonly HashSet<long> processedOffsets = new HashSet<long>();

	public PdfDocumentReader(Stream c, PdfReader x)
	{
		if (c == null)
		{
			throw new ArgumentNullException("A null input that is not allowed");
		}
		if (!c.CanSeek || !c.CanRead)
		{
			throw new InvalidPdfException("Invalid PDF document stream");
		}
		if (x == null)
		{
			throw new ArgumentNullException("A null input that is not allowed");
		}
		if (x.Security != null)
		{
			hasDiagnostics = true;
		}
		allowRecovery = x.IsStrict;
		recoveryEnabled = x.AllowRecovery;
		stream = c;
		int headerPosition = FindHeader();
		// A negative header position is fatal unless IsStrict is set, in which case parsing starts
		// at byte 0.
		if (headerPosition < 0)
		{
			if (!x.IsStrict)
			{
				throw new FontException("Invalid PDF file");
			}
			headerPosition = 0;
		}
		readerOptions = x;
		objectCache = new Dictionary<long, LongHandle>();
		ObjectReader reader = CreateObjectReader();
		PdfLexer pdfLexer = CreateLexer();
		// With KeepObjects, the trailer comes straight from ReadLastTrailer and the whole xref walk below is
		// skipped.
		if (x.KeepObjects)
		{
			trailer = ReadLastTrailer(pdfLexer);
			if (trailer == null)
			{
				throw new FontException("Document failed to read (xref not found)");
			}
			isRepaired = true;
			return;
		}
		reader.SetPosition(headerPosition);
		reader.SkipWhiteSpace();
		// A nonzero headerOffset is later added to xref, Prev and cached offsets.
		headerOffset = reader.GetPosition();
		long offset = reader.Seek(0L, SeekOrigin.End);
		SkipTrailingWhiteSpace();
		long endMarker = reader.FindBackward(StringLookup.sfz(-1029609585));
		if (endMarker != -1L && !allowRecovery)
		{
			// The marker is treated as ending 5 bytes after its position; if data follows and the
			// next token is not empty and starts with neither '\0' nor '0', only the bytes up to
			// the marker's end are copied into memory, and parsing continues over that copy.
			if (offset != endMarker + 5L)
			{
				reader.SetPosition(endMarker + 5L);
				string tail = reader.ReadToken();
				if (tail != string.Empty && tail[0] != '\0' && tail[0] != '0')
				{
					MemoryStream trimmed = new MemoryStream();
					stream.Position = 0L;
					byte[] buffer = new byte[endMarker + 5L];
					stream.Read(buffer, 0, buffer.Length);
					trimmed.Write(buffer, 0, buffer.Length);
					reader = new ObjectReader(trimmed);
					pdfLexer = new PdfLexer(this, reader, readerOptions);
					objectReader = reader;
					lexer = pdfLexer;
				}
			}
		}
		else
		{
			if (hasDiagnostics)
			{
				FontException failure = new FontException(StringLookup.sfz(-1029609541));
				x.Security.failures.Add(failure);
			}
			if (endMarker == -1L)
			{
				reader.SetPosition(offset);
			}
		}
		long searchStart = reader.GetPosition();
		offset = reader.FindBackward("startxref");
		long startXref = offset;
		bool shifted = false;
		// When startxref is missing, each spelling with one letter dropped is tried in turn, for
		// example "tartxref" and then "sartxref", rewinding between tries.
		if (offset < 0L)
		{
			reader.SetPosition(searchStart);
			string keyword = "startxref";
			for (int i = 0; i < keyword.Length; i++)
			{
				string damaged = keyword.Remove(i, 1);
				offset = reader.FindBackward(damaged);
				if (offset > 0L)
				{
					break;
				}
				reader.SetPosition(searchStart);
			}
			reader.SetPosition(reader.GetPosition() + 9L);
			// An offset beyond the stream is replaced by the number read on the next line.
			if (offset > stream.Length)
			{
				offset = Convert.ToInt64(reader.ReadLine());
			}
			if (x.IsStrict)
			{
				pdfLexer.RebuildObjectOffsets(objectCache, this);
				isRepaired = true;
			}
			else
			{
				throw new Exception("Xref stream is required for non xref stream pdf documents");
			}
			long xrefPosition = reader.FindBackward("xref");
			if (xrefPosition != -1L)
			{
				offset = xrefPosition;
			}
			pdfLexer.Seek(offset);
		}
		else
		{
			pdfLexer.Seek(offset);
			offset = pdfLexer.ReadStartXref();
			// When the lexer's HasBadOffset() flag is set after the startxref value is read, recovery mode
			// is forced: the caller's AllowRecovery is cleared and IsStrict is set, so the later
			// checks on x take the recovery paths.
			if (pdfLexer.HasBadOffset())
			{
				x.AllowRecovery = false;
				x.IsStrict = true;
				allowRecovery = true;
				needsRecovery = true;
				pdfLexer.RebuildObjectOffsets(objectCache, this);
				isRepaired = true;
				if (recoveredOffset != -1L)
				{
					offset = recoveredOffset;
				}
			}
			else
			{
				currentOffset = offset;
				pdfLexer.Seek(offset);
				// When data precedes the header, the xref keyword is searched for; if it is found,
				// its position is used and shifted marks that cached offsets must move, otherwise
				// the stated offset is moved by headerOffset.
				if (headerOffset != 0L)
				{
					long xrefPosition = reader.FindForward("xref");
					if (xrefPosition == -1L)
					{
						shifted = false;
						offset += headerOffset;
						stream.Position = offset;
					}
					else
					{
						offset = xrefPosition;
						pdfLexer.Seek(offset);
						shifted = true;
					}
				}
			}
		}
		string line = string.Empty;
		if (!pdfLexer.HasBadOffset())
		{
			line = reader.ReadLine();
		}
		// The line at the offset should contain "xref" or "obj"; if it does not, the next line is
		// tried, such as when a blank line comes before "xref".
		if (!pdfLexer.HasBadOffset() && !line.Contains("xref") && !line.Contains("obj") && !shifted)
		{
			long linePosition = reader.GetPosition();
			string nextLine = reader.ReadLine();
			if (nextLine.Contains("xref"))
			{
				line = nextLine;
				offset = linePosition;
			}
			else if (x.IsStrict)
			{
				reader.SetPosition(startXref);
			}
			else
			{
				reader.SetPosition(linePosition);
			}
		}
		// If there is still no keyword, a caller that allows recovery is switched into recovery
		// mode here, which also lets the next branch run because AllowRecovery is now false.
		if (!pdfLexer.HasBadOffset() && x.AllowRecovery && !line.Contains("xref") && !line.Contains("obj") && !shifted)
		{
			x.AllowRecovery = false;
			x.IsStrict = true;
			allowRecovery = true;
			needsRecovery = true;
		}
		if (!pdfLexer.HasBadOffset() && !line.Contains("xref") && !line.Contains("obj") && !shifted && !x.AllowRecovery)
		{
			if (needsRecovery)
			{
				pdfLexer.RebuildObjectOffsets(objectCache, this);
				isRepaired = true;
			}
			else
			{
				// An offset beyond the stream is clamped to the stream length, and startxref is
				// searched for again from there.
				if (offset > stream.Length)
				{
					offset = stream.Length;
					reader.SetPosition(offset);
					offset = reader.FindBackward("startxref");
				}
				long xrefPosition = reader.FindBackward("xref");
				if (xrefPosition != -1L)
				{
					offset = xrefPosition;
				}
				if (x.IsStrict)
				{
					if (xrefPosition == -1L)
					{
						xrefPosition = reader.FindForward("xref");
						if (xrefPosition != -1L)
						{
							offset = xrefPosition;
						}
					}
					pdfLexer.RebuildObjectOffsets(objectCache, this);
					isRepaired = true;
				}
			}
			if (recoveredOffset != -1L)
			{
				offset = recoveredOffset;
			}
			pdfLexer.Seek(offset);
		}
		else if (!pdfLexer.HasBadOffset() && allowRecovery)
		{
			if (line != "xref")
			{
				long xrefPosition = reader.FindBackward("xref");
				if (xrefPosition != -1L)
				{
					offset = xrefPosition;
				}
				if (x.IsStrict)
				{
					pdfLexer.HasPendingToken = true;
				}
				if (xrefPosition == -1L)
				{
					xrefPosition = reader.FindForward("xref");
					if (xrefPosition != -1L)
					{
						offset = xrefPosition;
					}
				}
			}
			string pattern = StringLookup.sfz(-1029609705);
			// A line that is neither "xref" nor matches the looked-up pattern, or a pending token,
			// sets needsRecovery.
			if ((line != "xref" && !Regex.IsMatch(line, pattern)) || pdfLexer.HasPendingToken)
			{
				needsRecovery = true;
			}
			pdfLexer.RebuildObjectOffsets(objectCache, this);
			isRepaired = true;
			shifted = false;
			if (recoveredOffset != -1L)
			{
				offset = recoveredOffset;
			}
			pdfLexer.Seek(offset);
		}
		reader.SetPosition(offset);
		bool hasException = false;
		// If parsing fails, the code falls back to ReadLastTrailer only in recovery mode; otherwise it throws
		// "Trailer not found".
		try
		{
			trailer = pdfLexer.ReadObject(objectCache, this) as PropertyBag;
		}
		catch (Exception)
		{
			hasException = true;
		}
		if (hasException)
		{
			PropertyBag recovered = (allowRecovery ? ReadLastTrailer(pdfLexer) : null);
			if (recovered == null)
			{
				throw new Exception("Trailer not found");
			}
			trailer = recovered;
			isRepaired = true;
		}
		PropertyBag section = trailer;
		long previousOffset = -1L;
		List<long> visited = new List<long>();
		// Walks the Prev chain from the newest trailer toward older sections; section ends as the
		// last one reached.
		while (section.ContainsKey("Prev"))
		{
			// The Prev value is rewritten in place: Prev 1000 with a headerOffset of 24 becomes
			// 1024. In recovery mode with a zero offset it stays unchanged, but isRepaired is
			// still set.
			if (headerOffset != 0L || allowRecovery)
			{
				NumericValue prev = section.Get("Prev") as NumericValue;
				prev.SetValue(prev.ToInt32() + (int)headerOffset);
				isRepaired = true;
			}
			offset = (section.Get("Prev") as NumericValue).ToInt32();
			GetPreviousOffsets().Add(offset);
			ObjectReader probe = new ObjectReader(objectReader.GetStream());
			probe.SetPosition(offset);
			previousOffset = offset;
			string token = probe.ReadToken();
			// A section that does not start with "xref" is accepted only as an object header such
			// as "12 0 obj": the first token is skipped, the second must be a nonnegative integer,
			// and "obj" follows, possibly after one other looked-up token. Anything else ends the
			// walk after a repair pass.
			if (!token.Equals("xref"))
			{
				token = probe.ReadToken();
				int number = 0;
				if (int.TryParse(token, out number) && number >= 0)
				{
					token = probe.ReadToken();
					if (token.Equals("obj"))
					{
						pdfLexer.Seek(offset);
						section = pdfLexer.ReadObject(objectCache, this) as PropertyBag;
						goto CheckPrev;
					}
					if (token == StringLookup.sfz(-1029434808))
					{
						token = probe.ReadToken();
						if (token.Equals("obj"))
						{
							pdfLexer.Seek(offset);
							section = pdfLexer.ReadObject(objectCache, this) as PropertyBag;
							goto CheckPrev;
						}
					}
				}
				pdfLexer.RebuildObjectOffsets(objectCache, this);
				isRepaired = true;
				break;
			}
			pdfLexer.Seek(offset);
			section = pdfLexer.ReadObject(objectCache, this) as PropertyBag;
			// The trailer's XRefStm keeps the larger of its own value and this section's value.
			if (section.ContainsKey("XRefStm") && trailer.ContainsKey("XRefStm") && (section.Get("XRefStm") as NumericValue).ToInt32() > (trailer.Get("XRefStm") as NumericValue).ToInt32())
			{
				(trailer.Get("XRefStm") as NumericValue).SetValue((section.Get("XRefStm") as NumericValue).ToInt32());
			}
			CheckPrev:
			if (allowRecovery && section != null && section.ContainsKey("Prev"))
			{
				// A Prev that points back to the section just read is a one-step loop: recovery
				// mode stops walking, and any other mode treats it as an error.
				if ((section.Get("Prev") as NumericValue).ToInt32() == previousOffset)
				{
					break;
				}
			}
			else if (section != null && section.ContainsKey("Prev") && (section.Get("Prev") as NumericValue).ToInt32() == previousOffset)
			{
				throw new Exception("The header Trailer prev entry points to a wrong xref offset");
			}
			if (visited.Contains(offset))
			{
				throw new Exception("Trailer not found");
			}
			visited.Add(offset);
		}
		visited.Clear();
		if (headerOffset != 0L && shifted)
		{
			// The keys are copied first because entries are replaced during the loop. Each entry
			// is rebuilt at its offset plus headerOffset; Packed entries keep GetToken(), and all
			// others become Normal.
			long[] keys = new long[objectCache.Count];
			objectCache.Keys.CopyTo(keys, 0);
			for (int k = 0; k < keys.Length; k++)
			{
				long key = keys[k];
				LongHandle entry = objectCache[key];
				if (entry != null && entry.GetKind() == EntryKind.Packed)
				{
					objectCache[key] = new LongHandle(EntryKind.Packed, entry.GetOffset() + headerOffset, entry.GetToken(), this);
				}
				else
				{
					objectCache[key] = new LongHandle(EntryKind.Normal, entry.GetOffset() + headerOffset, null, this);
				}
			}
			isRepaired = true;
		}
		else if (headerOffset != 0L && headerOffset > 0L && !allowRecovery && !isRepaired && !section.ContainsKey("Prev"))
		{
			isRepaired = true;
		}
		if (allowRecovery && trailer.ContainsKey("Prev") && isRepaired)
		{
			trailer.Remove("Prev");
		}
		// AllowRecovery is still true here only if the caller set it and no step above cleared it.
		if (x.AllowRecovery)
		{
			VerifyObjectOffsets(objectCache, pdfLexer);
		}
	}

	/// <summary>
	/// Stores the stream and options with no validation or parsing; objectCache starts empty.
	/// </summary>
	internal PdfDocumentReader(Stream c, PdfReader x, bool y)
	{
		stream = c;
		readerOptions = x;
		objectCache = new Dictionary<long, LongHandle>();
	}

	/// <summary>
	/// The position of the %PDF- header within the first 1024 bytes, or -1.
	/// </summary>
	private int FindHeader()
	{
		byte[] head = new byte[1024];
		stream.Position = 0L;
		int length = stream.Read(head, 0, head.Length);
		return System.Text.Encoding.ASCII.GetString(head, 0, length).IndexOf("%PDF-", StringComparison.Ordinal);
	}

	/// <summary>
	/// Builds the byte-level reader over the stream.
	/// </summary>
	private ObjectReader CreateObjectReader()
	{
		objectReader = new ObjectReader(stream);
		return objectReader;
	}

	/// <summary>
	/// Builds the lexer over the byte-level reader.
	/// </summary>
	private PdfLexer CreateLexer()
	{
		lexer = new PdfLexer(this, objectReader, readerOptions);
		return lexer;
	}

	/// <summary>
	/// The offsets of the older sections reached through /Prev (created on first use).
	/// </summary>
	private List<long> GetPreviousOffsets()
	{
		if (previousOffsets == null)
		{
			previousOffsets = new List<long>();
		}
		return previousOffsets;
	}

	/// <summary>
	/// Steps back from the current position (the end of the file) over trailing white space and
	/// gives the position reached.
	/// </summary>
	private long SkipTrailingWhiteSpace()
	{
		long position = objectReader.GetPosition();
		while (position > 0L)
		{
			objectReader.SetPosition(position - 1L);
			if (!ObjectReader.IsWhiteSpace(objectReader.PeekByte()))
			{
				break;
			}
			position--;
		}
		objectReader.SetPosition(position);
		return position;
	}

	/// <summary>
	/// Reads the trailer dictionary after the last "trailer" keyword of the file, or at the offset
	/// a repair found; the object offsets are rebuilt first when none are known. Null when there is
	/// none.
	/// </summary>
	private PropertyBag ReadLastTrailer(PdfLexer c)
	{
		if (objectCache.Count == 0)
		{
			c.RebuildObjectOffsets(objectCache, this);
		}
		objectReader.Seek(0L, SeekOrigin.End);
		long offset = objectReader.FindBackward("trailer");
		if (offset == -1L)
		{
			offset = recoveredOffset;
		}
		if (offset == -1L)
		{
			return null;
		}
		c.Seek(offset);
		return c.ReadObject(objectCache, this) as PropertyBag;
	}

	/// <summary>
	/// Checks that every object offset in the table points at its "N G obj" header; when one does
	/// not, the offsets are rebuilt by scanning the file.
	/// </summary>
	private void VerifyObjectOffsets(Dictionary<long, LongHandle> c, PdfLexer x)
	{
		ObjectReader probe = new ObjectReader(objectReader.GetStream());
		foreach (KeyValuePair<long, LongHandle> entry in c)
		{
			if (entry.Value == null || entry.Value.GetKind() != EntryKind.Normal)
			{
				continue;
			}
			if (entry.Value.GetOffset() >= 0L && entry.Value.GetOffset() < probe.GetStream().Length)
			{
				probe.SetPosition(entry.Value.GetOffset());
				if (probe.ReadToken() == entry.Key.ToString(System.Globalization.CultureInfo.InvariantCulture))
				{
					probe.ReadToken();
					if (probe.ReadToken() == "obj")
					{
						continue;
					}
				}
			}
			x.RebuildObjectOffsets(c, this);
			isRepaired = true;
			return;
		}
	}
}
