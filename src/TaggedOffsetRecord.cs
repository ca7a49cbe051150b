/*
 * TaggedOffsetRecord: one record of a tagged list of a font's layout table (a script or feature record):
 * its four-letter tag and the file offset of the table it names.
 */
internal sealed class TaggedOffsetRecord
{
	internal string tag;

	internal int offset;

	internal TaggedOffsetRecord(string tag, int offset)
	{
		this.tag = tag;
		this.offset = offset;
	}
}
