/*
 * IPhantomElement: the node-kind interface of the equation phantom node (PhantomHost).
 */
internal interface IPhantomElement
{
}
