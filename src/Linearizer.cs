/*
 * Rewrites a parsed PDF (an XrefTableReader) as a linearized file (optimized for Fast Web View):
 * the linearization dictionary and the first-page cross-reference section come first, then the
 * catalog, the primary hint stream (page offset, shared object and outline hint tables), the
 * first page with the objects it uses, the other pages one after another, the objects shared by
 * several pages, the remaining objects (page tree, outlines, information dictionary, ...) and the
 * main cross-reference table. Objects are renumbered: the first-page section gets the highest
 * numbers.
 * Offsets in the hint tables are given as if the hint stream were not in the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal sealed class Linearizer
{
	private readonly XrefTableReader reader;

	private readonly Dictionary<long, int> numbers = new Dictionary<long, int>();

	private Linearizer(XrefTableReader source)
	{
		reader = source;
	}

	/// <summary>
	/// The linearized bytes of the parsed document.
	/// </summary>
	internal static byte[] Linearize(XrefTableReader source)
	{
		return new Linearizer(source).Write();
	}

	private byte[] Write()
	{
		IndirectObjectId rootRef = reader.Trailer["Root"] as IndirectObjectId;
		Dictionary<string, object> catalog = reader.Get(reader.Trailer, "Root") as Dictionary<string, object>;
		if (rootRef == null || catalog == null)
		{
			throw new FontException("Invalid PDF file");
		}
		// The pages in order, and the page tree nodes.
		List<long> pages = new List<long>();
		HashSet<long> tree = new HashSet<long>();
		CollectPages(catalog["Pages"], pages, tree);
		if (pages.Count == 0)
		{
			throw new FontException("Invalid PDF file");
		}
		// Inheritable attributes are moved from the page tree nodes into the pages.
		foreach (long page in pages)
		{
			Dictionary<string, object> dictionary = reader.GetObject(page) as Dictionary<string, object>;
			for (Dictionary<string, object> node = reader.Get(dictionary, "Parent") as Dictionary<string, object>; node != null; node = reader.Get(node, "Parent") as Dictionary<string, object>)
			{
				foreach (string key in new[] { "Resources", "MediaBox", "CropBox", "Rotate" })
				{
					if (!dictionary.ContainsKey(key) && node.ContainsKey(key))
					{
						dictionary[key] = node[key];
					}
				}
			}
		}
		foreach (long node in tree)
		{
			Dictionary<string, object> dictionary = reader.GetObject(node) as Dictionary<string, object>;
			foreach (string key in new[] { "Resources", "MediaBox", "CropBox", "Rotate" })
			{
				dictionary.Remove(key);
			}
		}
		HashSet<long> structural = new HashSet<long>(tree);
		structural.Add(rootRef.ObjectNumber);
		foreach (long page in pages)
		{
			structural.Add(page);
		}
		// Objects the catalog (beside the page tree) or the information dictionary use belong to
		// the document, not to a page.
		List<long> documentLevel = new List<long>();
		Collect(catalog, documentLevel, new HashSet<long>(structural), "Pages");
		if (reader.Trailer.ContainsKey("Info"))
		{
			Collect(reader.Trailer["Info"], documentLevel, new HashSet<long>(structural), null);
		}
		structural.UnionWith(documentLevel);
		// The objects each page uses (not other pages or tree nodes) and how many pages use each.
		List<List<long>> used = new List<List<long>>();
		Dictionary<long, int> users = new Dictionary<long, int>();
		foreach (long page in pages)
		{
			List<long> list = new List<long>();
			Collect(reader.GetObject(page), list, new HashSet<long>(structural), "Parent");
			used.Add(list);
			foreach (long n in list)
			{
				users[n] = users.TryGetValue(n, out int c) ? c + 1 : 1;
			}
		}
		// Part 7: the other pages with their own objects; part 8: shared objects; part 9: the rest.
		List<long> main = new List<long>();
		List<int> pageStart = new List<int>();
		for (int i = 1; i < pages.Count; i++)
		{
			pageStart.Add(main.Count);
			main.Add(pages[i]);
			foreach (long n in used[i])
			{
				if (users[n] == 1)
				{
					main.Add(n);
				}
			}
		}
		int sharedStart = main.Count;
		HashSet<long> firstPage = new HashSet<long>(used[0]);
		// The shared object hint table starts with every object of the first page section.
		List<long> firstShared = new List<long> { pages[0] };
		firstShared.AddRange(used[0]);
		foreach (KeyValuePair<long, int> entry in users)
		{
			if (entry.Value > 1 && !firstPage.Contains(entry.Key))
			{
				main.Add(entry.Key);
			}
		}
		int sharedEnd = main.Count;
		HashSet<long> placed = new HashSet<long>(main);
		placed.UnionWith(used[0]);
		placed.Add(pages[0]);
		placed.Add(rootRef.ObjectNumber);
		List<long> rest = new List<long>(tree);
		HashSet<long> restSeen = new HashSet<long>(placed);
		restSeen.UnionWith(tree);
		foreach (long node in tree)
		{
			Collect(reader.GetObject(node), rest, restSeen, "Kids");
		}
		// Then the outline dictionary and the objects under it, together: they are the group of the
		// outline hint table.
		int outlineStart = rest.Count;
		IndirectObjectId outlines = catalog.TryGetValue("Outlines", out object value) ? value as IndirectObjectId : null;
		Collect(outlines, rest, restSeen, null);
		int outlineCount = rest.Count - outlineStart;
		Collect(catalog, rest, restSeen, "Pages");
		if (reader.Trailer.ContainsKey("Info"))
		{
			Collect(reader.Trailer["Info"], rest, restSeen, null);
			if (reader.Trailer["Info"] is IndirectObjectId)
			{
				rest.Insert(0, ((IndirectObjectId)reader.Trailer["Info"]).ObjectNumber);
			}
		}
		foreach (long n in rest)
		{
			if (placed.Add(n))
			{
				main.Add(n);
			}
		}
		// Numbers: the main part 1..m-1, then the linearization dictionary, catalog, hint stream,
		// first page and its objects.
		for (int i = 0; i < main.Count; i++)
		{
			numbers[main[i]] = i + 1;
		}
		int m = main.Count + 1;
		List<long> first = new List<long> { rootRef.ObjectNumber, -1L, pages[0] };
		first.AddRange(used[0]);
		for (int i = 0; i < first.Count; i++)
		{
			if (first[i] >= 0)
			{
				numbers[first[i]] = m + 1 + i;
			}
		}
		int size = m + 1 + first.Count;

		// The first page section and the rest, each in its own buffer; offsets are fixed later.
		MemoryStream firstPart = new MemoryStream();
		long[] firstOffsets = new long[first.Count];
		long firstContentOffset = 0L, firstContentLength = 0L;
		for (int i = 2; i < first.Count; i++)
		{
			firstOffsets[i] = firstPart.Position;
			WriteObject(firstPart, first[i], ref firstContentOffset, ref firstContentLength, pages[0]);
		}
		MemoryStream mainPart = new MemoryStream();
		long[] mainOffsets = new long[main.Count];
		long[] contentOffset = new long[pages.Count], contentLength = new long[pages.Count];
		int section = 0;
		long unused = 0L, unused2 = 0L;
		for (int i = 0; i < main.Count; i++)
		{
			mainOffsets[i] = mainPart.Position;
			int p = pageStart.IndexOf(i) + 1;
			section = p > 0 ? p : section;
			if (i < sharedStart)
			{
				WriteObject(mainPart, main[i], ref contentOffset[section], ref contentLength[section], p > 0 ? main[i] : -1L);
			}
			else
			{
				contentReference = null;
				WriteObject(mainPart, main[i], ref unused, ref unused2, -1L);
			}
		}
		for (int p = 1; p < pages.Count; p++)
		{
			// From the start of the page's section.
			contentOffset[p] = Math.Max(0L, contentOffset[p] - mainOffsets[pageStart[p - 1]]);
		}
		MemoryStream catalogPart = new MemoryStream();
		long ignored = 0L, ignored2 = 0L;
		WriteObject(catalogPart, rootRef.ObjectNumber, ref ignored, ref ignored2, -1L);

		// Fixed-width prefix: header, linearization dictionary, first-page xref and trailer.
		string header = "%PDF-1.5\n%\u00e2\u00e3\u00cf\u00d3\n";
		int linLength = Latin(LinDict(m, 0, 0, 0, 0, 0, 0, pages.Count)).Length;
		int xrefLength = Latin(FirstXref(m, size, first.Count, new long[first.Count + 1], 0)).Length;
		long catalogOffset = header.Length + linLength + xrefLength;
		long hintOffset = catalogOffset + catalogPart.Length;
		long firstPageOffset0 = hintOffset;

		// Hint tables (offsets as if the hint stream were absent).
		long[] pageOffsets = new long[pages.Count];
		long[] pageLengths = new long[pages.Count];
		int[] pageObjects = new int[pages.Count];
		pageOffsets[0] = firstPageOffset0;
		pageLengths[0] = firstPart.Length;
		pageObjects[0] = first.Count - 2;
		long mainStart0 = firstPageOffset0 + firstPart.Length;
		for (int i = 1; i < pages.Count; i++)
		{
			int start = pageStart[i - 1];
			int end = i < pages.Count - 1 ? pageStart[i] : sharedStart;
			pageOffsets[i] = mainStart0 + mainOffsets[start];
			pageLengths[i] = (end < main.Count ? mainOffsets[end] : mainPart.Length) - mainOffsets[start];
			pageObjects[i] = end - start;
		}
		contentOffset[0] = firstContentOffset;
		contentLength[0] = firstContentLength;
		List<long> sharedObjects = new List<long>(firstShared);
		for (int i = sharedStart; i < sharedEnd; i++)
		{
			sharedObjects.Add(main[i]);
		}
		byte[] hints = HintTables(pages.Count, pageObjects, pageOffsets, pageLengths, contentOffset, contentLength, used, users, sharedObjects, firstShared.Count,
			sharedStart < sharedEnd ? mainStart0 + mainOffsets[sharedStart] : 0L, first, firstOffsets, firstPageOffset0, main, mainOffsets, mainStart0, mainPart.Length, m);
		int tableLength = hints.Length - SharedTableLength;
		string outlineTable = "";
		if (outlineCount > 0)
		{
			// The outline hint table: first object, its location, number of objects, group length.
			int k = main.IndexOf(outlines.ObjectNumber);
			BitWriter bits = new BitWriter();
			bits.Put(numbers[outlines.ObjectNumber], 32);
			bits.Put(mainStart0 + mainOffsets[k], 32);
			bits.Put(outlineCount, 32);
			bits.Put((k + outlineCount < main.Count ? mainOffsets[k + outlineCount] : mainPart.Length) - mainOffsets[k], 32);
			outlineTable = " /O " + hints.Length;
			hints = StandardSecurity.Concat(hints, bits.ToArray(), new byte[0]);
		}
		hints = reader.EncryptFor(m + 2, hints, true);
		string hintHead = (m + 2) + " 0 obj\n<< /S " + tableLength + outlineTable + " /Length " + hints.Length + " >>\nstream\n";
		byte[] hintObject = StandardSecurity.Concat(Latin(hintHead), hints, Latin("\nendstream\nendobj\n"));

		long firstPageOffset = hintOffset + hintObject.Length;
		long mainStart = firstPageOffset + firstPart.Length;
		long mainXref = mainStart + mainPart.Length;
		StringBuilder xref = new StringBuilder("xref\n0 " + m + "\n0000000000 65535 f\r\n");
		foreach (long offset in mainOffsets)
		{
			xref.Append((mainStart + offset).ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n\r\n");
		}
		long firstXref = header.Length + linLength;
		xref.Append("trailer\n<< /Size " + m + " >>\nstartxref\n" + firstXref + "\n%%EOF\n");
		long fileLength = mainXref + xref.Length;
		long[] entries = new long[first.Count + 1];
		entries[0] = header.Length;
		entries[1] = catalogOffset;
		entries[2] = hintOffset;
		for (int i = 2; i < first.Count; i++)
		{
			entries[i + 1] = firstPageOffset + firstOffsets[i];
		}
		MemoryStream output = new MemoryStream();
		Put(output, Latin(header));
		Put(output, Latin(LinDict(m, fileLength, hintOffset, hintObject.Length, numbers[pages[0]], mainStart, mainXref + 7 + m.ToString(CultureInfo.InvariantCulture).Length, pages.Count)));
		Put(output, Latin(FirstXref(m, size, first.Count, entries, mainXref)));
		Put(output, catalogPart.ToArray());
		Put(output, hintObject);
		Put(output, firstPart.ToArray());
		Put(output, mainPart.ToArray());
		Put(output, Latin(xref.ToString()));
		return output.ToArray();
	}

	private int SharedTableLength;

	private string LinDict(int number, long length, long hint, long hintLength, int firstPage, long endOfFirstPage, long mainXref, int pageCount)
	{
		return number + " 0 obj\n<< /Linearized 1 /L " + Pad(length) + " /H [ " + Pad(hint) + " " + Pad(hintLength) + " ] /O " + Pad(firstPage)
			+ " /E " + Pad(endOfFirstPage) + " /N " + Pad(pageCount) + " /T " + Pad(mainXref) + " >>\nendobj\n";
	}

	private string FirstXref(int start, int size, int count, long[] entries, long mainXref)
	{
		StringBuilder sb = new StringBuilder("xref\n" + start + " " + (count + 1) + "\n");
		foreach (long offset in entries)
		{
			sb.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n\r\n");
		}
		string rest = " /Root " + numbers[((IndirectObjectId)reader.Trailer["Root"]).ObjectNumber] + " 0 R";
		if (reader.Trailer.ContainsKey("Info") && reader.Trailer["Info"] is IndirectObjectId && numbers.ContainsKey(((IndirectObjectId)reader.Trailer["Info"]).ObjectNumber))
		{
			rest += " /Info " + numbers[((IndirectObjectId)reader.Trailer["Info"]).ObjectNumber] + " 0 R";
		}
		if (reader.Trailer.ContainsKey("Encrypt"))
		{
			// Written directly, so its strings are not encrypted.
			rest += " /Encrypt " + Serialize(reader.Get(reader.Trailer, "Encrypt"));
		}
		if (reader.Trailer.ContainsKey("ID"))
		{
			rest += " /ID " + Serialize(reader.Trailer["ID"]);
		}
		return sb.Append("trailer\n<< /Size " + size + rest + " /Prev " + Pad(mainXref) + " >>\nstartxref\n0\n%%EOF\n").ToString();
	}

	private static string Pad(long value)
	{
		return value.ToString(CultureInfo.InvariantCulture).PadRight(10);
	}

	/// <summary>
	/// The page offset hint table and the shared object hint table (one object per group).
	/// </summary>
	private byte[] HintTables(int count, int[] objects, long[] offsets, long[] lengths, long[] contentOffset, long[] contentLength, List<List<long>> used,
		Dictionary<long, int> users, List<long> shared, int firstShared, long sharedLocation, List<long> first, long[] firstOffsets, long firstStart,
		List<long> main, long[] mainOffsets, long mainStart, long mainLength, int m)
	{
		int[][] refs = new int[count][];
		for (int i = 0; i < count; i++)
		{
			List<int> list = new List<int>();
			// The first page lists no shared objects: all it uses is in its own section.
			foreach (long n in used[i])
			{
				if (users[n] > 1 && i > 0)
				{
					list.Add(shared.IndexOf(n));
				}
			}
			refs[i] = list.ToArray();
		}
		long minObjects = Min(objects), minLength = Min(lengths), minOffset = Min(contentOffset), minContent = Min(contentLength);
		int maxRefs = 0;
		foreach (int[] r in refs)
		{
			maxRefs = Math.Max(maxRefs, r.Length);
		}
		int bObjects = Bits(Max(objects) - minObjects), bLength = Bits(Max(lengths) - minLength), bOffset = Bits(Max(contentOffset) - minOffset);
		int bContent = Bits(Max(contentLength) - minContent), bRefs = Bits(maxRefs), bShared = Bits(Math.Max(shared.Count - 1, 0));
		BitWriter bits = new BitWriter();
		bits.Put(minObjects, 32);
		bits.Put(offsets[0], 32);
		bits.Put(bObjects, 16);
		bits.Put(minLength, 32);
		bits.Put(bLength, 16);
		bits.Put(minOffset, 32);
		bits.Put(bOffset, 16);
		bits.Put(minContent, 32);
		bits.Put(bContent, 16);
		bits.Put(bRefs, 16);
		bits.Put(bShared, 16);
		bits.Put(0, 16);
		bits.Put(0, 16);
		for (int i = 0; i < count; i++)
		{
			bits.Put(objects[i] - minObjects, bObjects);
		}
		bits.Align();
		for (int i = 0; i < count; i++)
		{
			bits.Put(lengths[i] - minLength, bLength);
		}
		bits.Align();
		for (int i = 0; i < count; i++)
		{
			bits.Put(refs[i].Length, bRefs);
		}
		bits.Align();
		for (int i = 0; i < count; i++)
		{
			foreach (int r in refs[i])
			{
				bits.Put(r, bShared);
			}
		}
		bits.Align();
		for (int i = 0; i < count; i++)
		{
			bits.Put(contentOffset[i] - minOffset, bOffset);
		}
		bits.Align();
		for (int i = 0; i < count; i++)
		{
			bits.Put(contentLength[i] - minContent, bContent);
		}
		bits.Align();
		byte[] pageTable = bits.ToArray();
		// Shared object groups: the first page's shared objects, then the shared section.
		long[] groupLengths = new long[shared.Count];
		for (int i = 0; i < shared.Count; i++)
		{
			int f = first.IndexOf(shared[i]);
			if (f >= 0)
			{
				groupLengths[i] = (f + 1 < first.Count ? firstOffsets[f + 1] : lengths[0]) - firstOffsets[f];
			}
			else
			{
				int k = main.IndexOf(shared[i]);
				groupLengths[i] = (k + 1 < main.Count ? mainOffsets[k + 1] : mainLength) - mainOffsets[k];
			}
		}
		long minGroup = shared.Count == 0 ? 0L : Min(groupLengths);
		int bGroup = shared.Count == 0 ? 0 : Bits(Max(groupLengths) - minGroup);
		bits = new BitWriter();
		bits.Put(shared.Count > firstShared ? numbers[shared[firstShared]] : 0, 32);
		bits.Put(sharedLocation, 32);
		bits.Put(firstShared, 32);
		bits.Put(shared.Count, 32);
		bits.Put(0, 16);
		bits.Put(minGroup, 32);
		bits.Put(bGroup, 16);
		foreach (long length in groupLengths)
		{
			bits.Put(length - minGroup, bGroup);
		}
		bits.Align();
		for (int i = 0; i < shared.Count; i++)
		{
			bits.Put(0, 1);
		}
		bits.Align();
		byte[] sharedTable = bits.ToArray();
		SharedTableLength = sharedTable.Length;
		return StandardSecurity.Concat(pageTable, sharedTable, new byte[0]);
	}

	private static long Min(IEnumerable<long> values)
	{
		long min = long.MaxValue;
		foreach (long v in values)
		{
			min = Math.Min(min, v);
		}
		return min == long.MaxValue ? 0L : min;
	}

	private static long Max(IEnumerable<long> values)
	{
		long max = 0L;
		foreach (long v in values)
		{
			max = Math.Max(max, v);
		}
		return max;
	}

	private static long Min(int[] values)
	{
		return Min(Array.ConvertAll(values, v => (long)v));
	}

	private static long Max(int[] values)
	{
		return Max(Array.ConvertAll(values, v => (long)v));
	}

	/// <summary>
	/// The number of bits that hold values up to <paramref name="value"/>.
	/// </summary>
	private static int Bits(long value)
	{
		int n = 0;
		while (value > 0L)
		{
			n++;
			value >>= 1;
		}
		return n;
	}

	/// <summary>
	/// Adds the numbers of the objects the value refers to (directly or through others) that are
	/// not yet in <paramref name="seen"/>, skipping the entry named <paramref name="skip"/> at the
	/// top level.
	/// </summary>
	private void Collect(object value, List<long> list, HashSet<long> seen, string skip)
	{
		IndirectObjectId reference = value as IndirectObjectId;
		if (reference != null)
		{
			if (seen.Add(reference.ObjectNumber) && reader.GetObject(reference.ObjectNumber) != null)
			{
				list.Add(reference.ObjectNumber);
				Collect(reader.GetObject(reference.ObjectNumber), list, seen, null);
			}
			return;
		}
		if (value is List<object>)
		{
			foreach (object item in (List<object>)value)
			{
				Collect(item, list, seen, null);
			}
		}
		else if (value is Dictionary<string, object>)
		{
			foreach (KeyValuePair<string, object> entry in (Dictionary<string, object>)value)
			{
				if (entry.Key != skip && entry.Key != "Parent" && entry.Key != "P")
				{
					Collect(entry.Value, list, seen, null);
				}
			}
		}
	}

	private void CollectPages(object node, List<long> pages, HashSet<long> tree)
	{
		IndirectObjectId reference = node as IndirectObjectId;
		if (reference == null || pages.Contains(reference.ObjectNumber) || tree.Contains(reference.ObjectNumber))
		{
			return;
		}
		Dictionary<string, object> dictionary = reader.GetObject(reference.ObjectNumber) as Dictionary<string, object>;
		List<object> kids = reader.Get(dictionary, "Kids") as List<object>;
		if (kids == null || "Page".Equals(reader.Get(dictionary, "Type")))
		{
			pages.Add(reference.ObjectNumber);
			return;
		}
		tree.Add(reference.ObjectNumber);
		foreach (object kid in kids)
		{
			CollectPages(kid, pages, tree);
		}
	}

	/// <summary>
	/// Writes the object under its new number; for a page, also notes where its first content
	/// stream starts (from the start of the output) and how long that object is.
	/// </summary>
	private void WriteObject(Stream output, long original, ref long contentOffset, ref long contentLength, long page)
	{
		object value = reader.GetObject(original);
		if (page == original)
		{
			object contents = (value as Dictionary<string, object>)?["Contents"];
			if (contents is List<object> && ((List<object>)contents).Count > 0)
			{
				contents = ((List<object>)contents)[0];
			}
			contentReference = contents as IndirectObjectId;
		}
		long start = output.Position;
		Dictionary<string, object> dictionary = value as Dictionary<string, object>;
		byte[] data = reader.GetRawStreamData(dictionary);
		Put(output, Latin(numbers[original] + " 0 obj\n"));
		current = numbers[original];
		if (data != null)
		{
			data = reader.EncryptFor(current, data, true);
			dictionary = new Dictionary<string, object>(dictionary);
			dictionary["Length"] = (long)data.Length;
			Put(output, Latin(Serialize(dictionary) + "\nstream\n"));
			Put(output, data);
			Put(output, Latin("\nendstream"));
		}
		else
		{
			Put(output, Latin(Serialize(value)));
		}
		Put(output, Latin("\nendobj\n"));
		current = 0;
		if (contentReference != null && contentReference.ObjectNumber == original)
		{
			contentOffset = start;
			contentLength = output.Position - start;
			contentReference = null;
		}
	}

	private IndirectObjectId contentReference;

	/// <summary>
	/// The number of the object being written (its strings are encrypted for it), 0 outside one.
	/// </summary>
	private int current;

	/// <summary>
	/// The value in PDF syntax, references given their new numbers (null for an object that is
	/// not written), strings encrypted for the object being written.
	/// </summary>
	private string Serialize(object value)
	{
		return reader.Serialize(value, n => numbers.TryGetValue(n, out int number) ? number : 0, current);
	}

	private static byte[] Latin(string text)
	{
		return Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
	}

	private static void Put(Stream output, byte[] data)
	{
		output.Write(data, 0, data.Length);
	}

	/// <summary>
	/// Packs numbers of given bit widths, most significant bit first.
	/// </summary>
	private sealed class BitWriter
	{
		private readonly List<byte> bytes = new List<byte>();

		private int used = 8;

		internal void Put(long value, int width)
		{
			for (int i = width - 1; i >= 0; i--)
			{
				if (used == 8)
				{
					bytes.Add(0);
					used = 0;
				}
				if (((value >> i) & 1L) != 0L)
				{
					bytes[bytes.Count - 1] |= (byte)(0x80 >> used);
				}
				used++;
			}
		}

		internal void Align()
		{
			used = 8;
		}

		internal byte[] ToArray()
		{
			return bytes.ToArray();
		}
	}
}
