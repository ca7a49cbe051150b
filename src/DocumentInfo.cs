internal sealed class DocumentInfo {
    private string name;
    private string title;
    private ArchiveCipher cipher;
    internal bool IsCompressed;
    internal bool IsHidden;
    internal ChannelInfo Channel;

    /// <summary>
    /// Starts with an empty name and title rather than null, and each document gets its own new
    /// cipher.
    /// </summary>
    public DocumentInfo() {
        name = string.Empty;
        title = string.Empty;
        cipher = new ArchiveCipher();
    }
}
