/*
 * INodeStore: marks an equation context that stores its properties by integer key
 * (DictionaryStore).
 */
internal interface INodeStore
{
}
