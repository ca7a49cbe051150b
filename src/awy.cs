/*
 * awy: the node-kind interface of the equation bar node (ContentHost).
 */
internal interface awy
{
}
