/*
 * An element that keeps a source string and a base path, both starting empty; the constructor
 * rejects a null source and passes it to SetSource.
 */
using System;


using SkiaSharp;

#region SourceUriHolder class
internal sealed partial class SourceUriHolder : ElementBase
{
	#region private variables
	private string uri = string.Empty;

	private string basePath = string.Empty;
	#endregion private variables

	#region ctors
	public SourceUriHolder(string source)
	{
		if (source == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029603270));
		}
		SetSource(source);
	}
	#endregion ctors

	internal void SetSource(string source)
	{
		uri = source;
	}
}
#endregion SourceUriHolder class
