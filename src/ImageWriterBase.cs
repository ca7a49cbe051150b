/*
 * ImageWriterBase: the base of the image writers (BmpWriter, JpegMetadataWriter). It holds the
 * image stream a writer works on and the format the writer is fixed to; the writers set both in
 * their constructors (BmpWriter through Assign, JpegMetadataWriter through Load and SetFormat)
 * before they read the image.
 */
using System.IO;

internal abstract class ImageWriterBase
{
	/// <summary>The image stream the writer works on.</summary>
	protected Stream stream;

	/// <summary>The format of the image.</summary>
	protected ImageFormat format;

	internal void Assign(Stream stream)
	{
		this.stream = stream;
	}

	internal void Assign(ImageFormat format)
	{
		this.format = format;
	}

	/// <summary>Takes the source image stream; the same as Assign(Stream).</summary>
	internal void Load(Stream source)
	{
		Assign(source);
	}

	/// <summary>Fixes the format; the same as Assign(ImageFormat).</summary>
	internal void SetFormat(ImageFormat format)
	{
		Assign(format);
	}
}
