/*
 * A wavelet transform stage of the tiled image decoder (LayoutElement and the IPaintable stages
 * are ones); no member is called through this type.
 */

/// <summary>
/// A wavelet transform stage.
/// </summary>
internal interface IRenderable
{
}
