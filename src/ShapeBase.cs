/// <summary>
/// Shape base storing row and column indexes, position, size, rotation, dash pattern, content
/// stream, reader and a dirty flag.
/// </summary>
internal abstract class ShapeBase : StyleBase, ColumnSpecBase
{
	private int rowIndex;

	private int columnIndex;

	private float left;

	private float top;

	private float width;

	private PdfStreamObject content;

	private float height;

	private float rotation;

	private int[] dashes;

	private XmlDocumentReader reader;

	private bool isDirty;
}
