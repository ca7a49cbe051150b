/*
 * IEquationSink: marks an equation node that can receive child content (the slot type of an
 * IEquationSinkList).
 */
internal interface IEquationSink
{
}
