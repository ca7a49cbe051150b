/*
 * IListener: marks equation contexts that hold a list of child items (ObjectListBase,
 * IEquationSinkList).
 */
internal interface IListener
{
}
