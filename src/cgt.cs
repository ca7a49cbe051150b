/*
 * cgt: the mode of GradientBrush3 (starts Linear). Only its Linear value is used in this code.
 */
internal enum cgt
{
	Linear
}
