/*
 * IEquationHost: marks the equation-array host (EquationHost) that owns a formula engine.
 */
internal interface IEquationHost
{
}
