/*
 * HashTableSection: the class HashTableSection (TableSection).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal sealed class HashTableSection : TableSection
{
    private HashKeyReader[] readers;
    private HashEntry[] entries;
}
