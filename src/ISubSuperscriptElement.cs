/*
 * ISubSuperscriptElement: the node-kind interface of the equation sub/superscript node (ScriptRun).
 */
internal interface ISubSuperscriptElement
{
}
