/// <summary>
/// A fixed array of four strings resolved through StringLookup once, at type initialization.
/// </summary>
internal static class Defaults2
{
  private static readonly string[] values = new string[4]
  {
    StringLookup.sfz(-1029294289),
    StringLookup.sfz(-1029294243),
    StringLookup.sfz(-1029294257),
    StringLookup.sfz(-1029294209)
  };
}
