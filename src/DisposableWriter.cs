/*
 * Wraps a ByteWriter created over a LoadedPdfDocument so that it can be released in a using block, with
 * Dispose passing straight through to the writer.
 */
using System;

internal sealed class DisposableWriter : IDisposable
{
  private readonly ByteWriter writer;

  public DisposableWriter(LoadedPdfDocument document) => this.writer = new ByteWriter(document);

  public void Dispose()
  {
    if (this.writer == null)
      return;
    this.writer.Dispose();
  }

  /// <summary>
  /// Holds a static Comparison over ItemRecord, null until assigned, and one shared Default
  /// instance.
  /// </summary>
  [Serializable]
  private sealed class ComparisonCache
  {
    public static Comparison<ItemRecord> ByOrder;
    public static readonly DisposableWriter.ComparisonCache Default = new DisposableWriter.ComparisonCache();
  }
}
