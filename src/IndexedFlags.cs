/// <summary>
/// Holds an index starting at -1 and set and locked flags, both starting false.
/// </summary>
internal sealed class IndexedFlags {
    private int index = -1;
    private bool isSet;
    private bool isLocked;
}
