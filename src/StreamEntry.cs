/*
 * StreamEntry: a stream kept under an entry name, as EmbeddedFile wraps caller data (the name
 * joins file name and extension). No member is read in this code beyond the constructor.
 */
using System.IO;

internal sealed class StreamEntry
{
	private readonly string name;

	private readonly Stream data;

	internal StreamEntry(string name, Stream data)
	{
		this.name = name;
		this.data = data;
	}
}
