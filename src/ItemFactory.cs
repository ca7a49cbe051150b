/// <summary>
/// Factory that builds a T from a HuffmanNode and a RecordReader.
/// </summary>
internal delegate T ItemFactory<T>(HuffmanNode node, RecordReader reader);
