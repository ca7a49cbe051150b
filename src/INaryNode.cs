/*
 * INaryNode: the node-kind interface of the equation n-ary node (TextStyleHost).
 */
internal interface INaryNode
{
}
