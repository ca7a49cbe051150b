/*
 * Describes a file source given either a stream or only a path, plus a numeric id; both
 * constructors hand the path to SetPath.
 */
using System.IO;

internal sealed partial class FileSource
{
  private Stream stream;
  private string path;
  private uint id;
  private uint[] offsets;
  private LookupTable2 table;

  internal FileSource(Stream stream, string path, uint id)
  {
    this.stream = stream;
    this.id = id;
    this.SetPath(path);
  }

  internal FileSource(string path, uint id)
  {
    // Here SetPath runs before id is assigned, so id is still 0 during that call, and the stream field
    // stays null.
    this.SetPath(path);
    this.id = id;
  }

  /// <summary>
  /// Stores the path of the source.
  /// </summary>
  private void SetPath(string path)
  {
    this.path = path;
  }
}
