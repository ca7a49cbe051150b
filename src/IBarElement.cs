/*
 * IBarElement: the node-kind interface of the equation bar node (ContentHost).
 */
internal interface IBarElement
{
}
