/// <summary>
/// Creates a ContentStream2 for a given length.
/// </summary>
internal delegate ContentStream2 StreamFactory(long length);
