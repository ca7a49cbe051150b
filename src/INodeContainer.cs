/*
 * INodeContainer: marks equation nodes that contain other nodes (group character, document host).
 */
internal interface INodeContainer
{
}
