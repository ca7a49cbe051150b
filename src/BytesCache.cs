/// <summary>
/// Static holder for one cached byte array, with a private lock object.
/// </summary>
internal static class BytesCache {
    private static byte[] cachedBytes;
    private static readonly object syncRoot = new object();
}
