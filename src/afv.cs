/*
 * afv: the node-kind interface of the equation limit node (Session3).
 */
internal interface afv
{
}
