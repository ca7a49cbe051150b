/*
 * Describes a window over a base stream writer, from offset for length bytes. Disposing the view
 * runs the class's cleanup call.
 */
using System;

internal sealed partial class SliceView : IStreamWriter, IDisposable
{
	/// <summary>
	/// <b>Initializes a new instance of the SliceView class.</b>
	/// </summary>
	internal SliceView(IStreamWriter baseStream, long offset, long length)
	{
		this.baseStream = baseStream;
		this.offset = offset;
		this.length = length;
	}

	public void Dispose()
	{
		__n9fc791e3d6248a20cc3cfce2();
	}

	private readonly IStreamWriter baseStream;

	private readonly long offset;

	private readonly long length;
}
