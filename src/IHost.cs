/*
 * IHost: the node-kind interface of the accent node (AccentPanel).
 */
internal interface IHost
{
}
