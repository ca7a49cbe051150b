/*
 * TaggedOffsetRecord: one record of a tagged list of a font's layout table (a script or feature record):
 * its four-letter tag and the file offset of the table it names.
 */
internal sealed class TaggedOffsetRecord
{
	internal string zlk;

	internal int zll;

	internal TaggedOffsetRecord(string tag, int offset)
	{
		zlk = tag;
		zll = offset;
	}
}
