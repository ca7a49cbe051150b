/// <summary>
/// Mutable record of a file's name, descriptive metadata, raw bytes, MIME type, extension and size;
/// Kind starts at BackendKind.Default.
/// </summary>
internal sealed class FileEntry
{
  public string Name;
  public string Title;
  public string Author;
  public string Subject;
  public string Keywords;
  public string Creator;
  public byte[] Data;
  public string MimeType;
  public string Extension;
  public int Size;
  public BackendKind Kind = BackendKind.Default;
}
