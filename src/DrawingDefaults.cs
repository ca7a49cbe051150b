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
		SetFontMatrixEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 7 }), new ObjectList2(new object[] { 0.001, 0, 0, 0.001, 0, 0 })));
		SetFamilyNameEntry(new ByteSequence((byte)3));
		SetWeightEntry(new ByteSequence((byte)4));
		SetItalicAngleEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 2 }), 0));
		SetCharstringTypeEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 6 }), 2));
		SetCharsetEntry(new ByteSequence((byte)15, 0));
		SetEncodingEntry(new ByteSequence((byte)16, 0));
		SetCharStringsEntry(new ByteSequence((byte)17));
		SetPrivateEntry(new ByteSequence((byte)18));
		SetDefaultWidthEntry(new ByteSequence((byte)20, 0));
		SetNominalWidthEntry(new ByteSequence((byte)21, 0));
		// This entry and the two after it carry no default operand.
		SetRosEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 30 })));
		SetFdArrayEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 36 })));
		SetFdSelectEntry(new ByteSequence(ByteConverter.ToOperator(new byte[] { 12, 37 })));
	}
}
