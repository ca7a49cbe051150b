/*
 * IEquationContext: the context every node of the equation object model is built over; proxy nodes
 * take their parent context in their constructors and keep it in ForwardingNode.Inner.
 */
internal interface IEquationContext
{
}
