/*
 * ObjectEntry2: one record of a tagged list of a font's layout table (a script or feature record):
 * its four-letter tag and the file offset of the table it names.
 */
internal sealed class ObjectEntry2
{
	internal string zlk;

	internal int zll;

	internal ObjectEntry2(string tag, int offset)
	{
		zlk = tag;
		zll = offset;
	}
}
