/*
 * Item: the interface Item.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface Item
{
    void Add(NodeKey key);
}
