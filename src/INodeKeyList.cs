/*
 * INodeKeyList: the interface INodeKeyList.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// SetKeys has two overloads: one takes NodeKey[] and the other float[], the same type GetValues
/// returns.
/// </summary>
internal interface INodeKeyList
{
    NodeKey[] GetKeys();
    void SetKeys(NodeKey[] keys);
    float[] GetValues();
    void SetKeys(float[] values);
}
