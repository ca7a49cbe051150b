/// <summary>
/// Read-only, seekable stream over a source that is read by absolute position. The stream keeps its
/// own position, passes it to every read, and advances it only by what the source actually
/// returned.
/// </summary>
internal sealed class SourceStream : System.IO.Stream {
	private IStreamWriter source;
	private long position;
	internal SourceStream(IStreamWriter source) {
		this.source = source;
	}

	public override bool CanRead {
		get {
			return true;
		}
	}

	public override bool CanSeek {
		get {
			return true;
		}
	}

	public override bool CanWrite {
		get {
			return false;
		}
	}

	public override void Flush() {
	}

	public override long Length {
		get {
			return source.GetLength();
		}
	}

	public override long Position {
		get {
			return position;
		}

		set {
			position = value;
		}
	}

	/// <summary>
	/// A result of -1 from the source means end of data. It is reported as 0 bytes read, following
	/// the Stream convention, and leaves the position unchanged.
	/// </summary>
	public override int Read(byte[] buffer, int offset, int count) {
		int read = source.WriteAt(position, buffer, offset, count);
		if (read == -1) {
			return 0;
		}

		position += read;
		return read;
	}

	/// <summary>
	/// A negative value means end of data and is returned without advancing the position.
	/// </summary>
	public override int ReadByte() {
		int value = source.WriteAt(position);
		if (value >= 0) {
			position++;
		}

		return value;
	}

	/// <summary>
	/// With SeekOrigin.End the offset is added to the source length. For example, offset -10 on
	/// length 100 gives position 90. The new position is also returned.
	/// </summary>
	public override long Seek(
			long offset,
			System.IO.SeekOrigin origin) {
		switch (origin) {
			case System.IO.SeekOrigin.Begin: {
				position = offset;
				break;
			}

			case System.IO.SeekOrigin.Current: {
				position += offset;
				break;
			}

			default: {
				position = offset + source.GetLength();
				break;
			}
		}

		return position;
	}

	/// <summary>
	/// Writing and resizing always throw, which matches CanWrite returning false.
	/// </summary>
	public override void SetLength(long value) {
		throw new System.Exception(StringLookup.Get(-1029523355));
	}

	public override void Write(
			byte[] buffer,
			int offset,
			int count) {
		throw new System.Exception(StringLookup.Get(-1029523355));
	}
}
