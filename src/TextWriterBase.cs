/*
 * TextWriterBase: base of the writers that an ObjectWriter dispatches text to (DocumentWriter).
 */
internal abstract class TextWriterBase
{
}
