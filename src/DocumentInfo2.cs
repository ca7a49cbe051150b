/// <summary>
/// Header record with a name, description, identifier, flags, text value and encoding. version
/// starts at 47.
/// </summary>
internal sealed class DocumentInfo2 : HeaderBase
{
	public DocumentInfo2() {}

	private ushort version = 47;

	private string name;

	private string description;

	private System.Guid id;

	private uint flags;

	private string value;

	private System.Text.Encoding encoding;
}
