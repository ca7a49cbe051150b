/*
 * dbj: the blend mode of RenderSettings (blendMode). Only its Default value is used in this code.
 */
internal enum dbj
{
	Default
}
