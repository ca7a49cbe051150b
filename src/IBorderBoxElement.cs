/*
 * IBorderBoxElement: the node-kind interface of the equation border-box node (BorderedContainer).
 */
internal interface IBorderBoxElement
{
}
