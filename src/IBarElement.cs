/*
 * IBarElement: the node-kind interface of the equation bar node (EquationBarNode).
 */
internal interface IBarElement
{
}
