/*
 * ILeftSubSuperscriptNode: the node-kind interface of the equation left sub/superscript node (ScriptFormatter).
 */
internal interface ILeftSubSuperscriptNode
{
}
