internal sealed partial class LongHandle
{
	private EntryKind kind;

	private object token;

	public NodeValue Key;

	/// <summary>
	/// Starts at -1 rather than at a valid offset.
	/// </summary>
	internal long lastOffset = -1L;

	private PdfLexer lexer;

	private long offset;

	private PdfDocumentReader reader;

	public LongHandle(EntryKind entryKind, long position, object entryToken, PdfDocumentReader documentReader)
	{
		kind = entryKind;
		offset = position;
		token = entryToken;
		reader = documentReader;
	}

	/// <summary>
	/// Lets a handle stand wherever a long is expected, giving GetOffset()'s result; a null handle
	/// throws NullReferenceException.
	/// </summary>
	public static implicit operator long(LongHandle handle)
	{
		return handle.GetOffset();
	}

	/// <summary>The byte offset of the entry (for a Packed entry, as recorded in the cross-reference data).</summary>
	internal long GetOffset()
	{
		return offset;
	}

	/// <summary>The token the entry was created with.</summary>
	internal object GetToken()
	{
		return token;
	}

	/// <summary>The kind of the cross-reference entry.</summary>
	internal EntryKind GetKind()
	{
		return kind;
	}
}
