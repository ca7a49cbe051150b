/*
 * How an associated file relates to the document (the /AFRelationship of its file specification).
 */
internal enum FileRelationship : int
{
    Source = 0,
    Data = 1,
    Alternative = 2,
    Supplement = 3,
    Unspecified = 4,
}
