/*
 * GradientFunction: the colour function of a TwoPointGradient (held only; no member is read).
 */
internal sealed class GradientFunction
{
}
