/// <summary>
/// Cross-reference storage, as a table (0) or a stream (1).
/// </summary>
internal enum XRefStorageKind
{
	CrossReferenceTable,
	CrossReferenceStream
}
