/*
 * cja: the quality setting of RenderSettings (quality). Only its Default value is used in this code.
 */
internal enum cja
{
	Default
}
