/*
 * File attachment annotation that wraps an EmbeddedFile built from bytes or from a stream, exposes
 * its icon and file name, and lazily creates two PageView objects. Setting the icon also writes
 * its name into the annotation dictionary.
 */
using System;
using System.IO;

internal sealed class ImageResource : FileResource
{
	private FileAttachmentIcon icon;

	private EmbeddedFile file;

	public FileAttachmentIcon Icon
	{
		get
		{
			return icon;
		}
		set
		{
			icon = value;
			GetDictionary().SetName(StringLookup.Get(-1029351698), icon.ToString());
		}
	}

	public override string FileName
	{
		get
		{
			return ((IEmbeddedFile)file).GetFileName();
		}
		set
		{
			// A null name throws NullReferenceException and an empty one throws ArgumentException,
			// while a name that has not changed is not written again.
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.Get(-1029598420));
			}
			if (value.Length == 0)
			{
				throw new ArgumentException(StringLookup.Get(-1029598450));
			}
			if (((IEmbeddedFile)file).GetFileName() != value)
			{
				file.SetFileName(value);
			}
		}
	}

	public PageView ReviewHistory
	{
		get
		{
			if (normalAppearance != null)
			{
				return normalAppearance;
			}
			return normalAppearance = new PageView(this, true);
		}
	}

	public PageView Comments
	{
		get
		{
			if (downAppearance != null)
			{
				return downAppearance;
			}
			return downAppearance = new PageView(this, false);
		}
	}

	public ImageResource(Rect bounds, string fileName, byte[] data)
		: base(bounds)
	{
		// Name and data are checked for null before the embedded file is created, and an empty
		// name passes this check.
		if (fileName == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029596693));
		}
		if (data == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029596908));
		}
		file = new EmbeddedFile(fileName, data);
	}

	public ImageResource(Rect bounds, string fileName, Stream stream)
		: base(bounds)
	{
		if (fileName == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029596927));
		}
		if (stream == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029596918));
		}
		file = new EmbeddedFile(fileName, stream);
	}
}
