/*
 * acw: the render mode of RenderSettings (renderMode). Only its Default value is used in this code.
 */
internal enum acw
{
	Default
}
