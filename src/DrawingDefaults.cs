internal sealed partial class DrawingDefaults : KeyedRecordCache, ResourceOwner
{
	private FontProgram program;
	private TimedSegment segment;
	private GlyphMap glyphMap;
	private string name;
	private Matrix2D? matrix;
	private EncodingTable encoding;
	private int? cachedOffset;
	private int? cachedLength;
	private int? cachedCount;
	private bool? cachedFlag;
	/// <summary>
	/// These static entries are shared by all instances and built once in the static constructor.
	/// </summary>
	private static ByteSequence familyNameEntry;
	private static ByteSequence weightEntry;
	private static ByteSequence encodingEntry;
	private static ByteSequence charStringsEntry;
	private static ByteSequence italicAngleEntry;
	private static ByteSequence charstringTypeEntry;
	private static ByteSequence charsetEntry;
	private static ByteSequence fontMatrixEntry;
	private static ByteSequence privateEntry;
	private static ByteSequence defaultWidthEntry;
	private static ByteSequence nominalWidthEntry;
	private static ByteSequence rosEntry;
	private static ByteSequence fdArrayEntry;
	private static ByteSequence fdSelectEntry;

	/// <summary>
	/// Runs once, before the type is first used. One-byte operators are given as a byte, and
	/// two-byte operators are built from a byte pair by ByteConverter.ToOperator. A second
	/// argument, where present, is the entry's default operand, such as 0 for the charset entry or
	/// the six-number list for the font matrix entry.
	/// </summary>
	static DrawingDefaults()
	{
		SetFontMatrixEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 7 }), new OperandArray(new object[] { 0.001, 0, 0, 0.001, 0, 0 })));
		SetFamilyNameEntry(new ByteSequence(3));
		SetWeightEntry(new ByteSequence(4));
		SetItalicAngleEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 2 }), 0));
		SetCharstringTypeEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 6 }), 2));
		SetCharsetEntry(new ByteSequence(15, 0));
		SetEncodingEntry(new ByteSequence(16, 0));
		SetCharStringsEntry(new ByteSequence(17));
		SetPrivateEntry(new ByteSequence(18));
		SetDefaultWidthEntry(new ByteSequence(20, 0));
		SetNominalWidthEntry(new ByteSequence(21, 0));
		// This entry and the two after it carry no default operand.
		SetRosEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 30 })));
		SetFdArrayEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 36 })));
		SetFdSelectEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 37 })));
	}
}

/*
 * The members of DrawingDefaults: one font of a compact-font (CFF) program, read from its Top DICT
 * (the operators above), with its CharStrings INDEX and Private DICT.
 */
internal sealed partial class DrawingDefaults
{
	/// <summary>
	/// Reads the Top DICT of limit bytes at position, for the font of the given name.
	/// </summary>
	internal DrawingDefaults(OwnerControl owner, long position, int limit, string fontName) : base(owner, position, limit)
	{
		name = fontName;
		Load();
	}

	/// <summary>
	/// The first font of a CFF program: the header's size byte, the Name INDEX after the header and
	/// the Top DICT INDEX after it.
	/// </summary>
	internal static DrawingDefaults ReadFirst(OwnerControl owner)
	{
		CffIndex names = new CffIndex(owner, owner.Data[2]);
		names.Load();
		CffIndex dicts = new CffIndex(owner, names.End);
		dicts.Load();
		return new DrawingDefaults(owner, dicts.ItemOffset(0), dicts.ItemLength(0), System.Text.Encoding.ASCII.GetString(names.GetItem(0)));
	}

	internal OwnerControl GetOwner()
	{
		return Owner;
	}

	internal string Name => name;

	/// <summary>The FontMatrix (the default 0.001 scale when the DICT has none).</summary>
	internal Matrix2D FontMatrix
	{
		get
		{
			if (matrix == null)
			{
				System.Collections.Generic.IList<object> v = (System.Collections.Generic.IList<object>)GetOperands(fontMatrixEntry) ?? (OperandArray)fontMatrixEntry.Tag;
				matrix = new Matrix2D(ToDouble(v[0]), ToDouble(v[1]), ToDouble(v[2]), ToDouble(v[3]), ToDouble(v[4]), ToDouble(v[5]));
			}
			return matrix.Value;
		}
	}

	/// <summary>The number of glyphs: the count of the CharStrings INDEX.</summary>
	internal int GlyphCount
	{
		get
		{
			if (cachedCount == null)
			{
				segment = new TimedSegment(this, (long)GetNumber(charStringsEntry).Value);
				segment.Load();
				cachedCount = segment.Count;
			}
			return cachedCount.Value;
		}
	}

	/// <summary>Whether the font is CID-keyed (its Top DICT starts with ROS).</summary>
	internal bool IsCid => (cachedFlag ?? (cachedFlag = GetOperands(rosEntry) != null)).Value;

	internal double ItalicAngle => GetNumber(italicAngleEntry).Value;

	internal int CharstringType => (int)GetNumber(charstringTypeEntry).Value;

	/// <summary>The charset's offset, or 0-2 for the predefined charsets.</summary>
	internal int CharsetOffset => (int)GetNumber(charsetEntry).Value;

	/// <summary>The encoding's offset, or 0-1 for the predefined encodings.</summary>
	internal int EncodingOffset => (int)GetNumber(encodingEntry).Value;

	/// <summary>The Private DICT's offset and size (the Private operator's two operands).</summary>
	internal int PrivateOffset
	{
		get
		{
			ReadPrivateRange();
			return cachedOffset.Value;
		}
	}

	internal int PrivateLength
	{
		get
		{
			ReadPrivateRange();
			return cachedLength.Value;
		}
	}

	internal double DefaultWidth => PrivateNumber(defaultWidthEntry);

	internal double NominalWidth => PrivateNumber(nominalWidthEntry);

	private void ReadPrivateRange()
	{
		if (cachedOffset == null)
		{
			object[] operands = GetOperands(privateEntry);
			cachedLength = operands == null ? 0 : (int)ToDouble(operands[0]);
			cachedOffset = operands == null ? 0 : (int)ToDouble(operands[1]);
		}
	}

	private double PrivateNumber(ByteSequence key)
	{
		KeyedRecordCache dict = new KeyedRecordCache(Owner, PrivateOffset, PrivateLength);
		dict.Load();
		return dict.GetNumber(key).Value;
	}

	private static double ToDouble(object value)
	{
		return System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	private static void SetFontMatrixEntry(ByteSequence entry) => fontMatrixEntry = entry;
	private static void SetFamilyNameEntry(ByteSequence entry) => familyNameEntry = entry;
	private static void SetWeightEntry(ByteSequence entry) => weightEntry = entry;
	private static void SetItalicAngleEntry(ByteSequence entry) => italicAngleEntry = entry;
	private static void SetCharstringTypeEntry(ByteSequence entry) => charstringTypeEntry = entry;
	private static void SetCharsetEntry(ByteSequence entry) => charsetEntry = entry;
	private static void SetEncodingEntry(ByteSequence entry) => encodingEntry = entry;
	private static void SetCharStringsEntry(ByteSequence entry) => charStringsEntry = entry;
	private static void SetPrivateEntry(ByteSequence entry) => privateEntry = entry;
	private static void SetDefaultWidthEntry(ByteSequence entry) => defaultWidthEntry = entry;
	private static void SetNominalWidthEntry(ByteSequence entry) => nominalWidthEntry = entry;
	private static void SetRosEntry(ByteSequence entry) => rosEntry = entry;
	private static void SetFdArrayEntry(ByteSequence entry) => fdArrayEntry = entry;
	private static void SetFdSelectEntry(ByteSequence entry) => fdSelectEntry = entry;
}
