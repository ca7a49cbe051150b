/*
 * Base of the objects that carry a font's program (its file data) into the PDF.
 */
internal abstract class FontProgram
{
}
