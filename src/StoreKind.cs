/*
 * StoreKind: the kind of a DictionaryStore; no value is named by the code.
 */
internal enum StoreKind
{
}
