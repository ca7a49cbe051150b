/*
 * ResourceOwner: the interface of what owns a ResourceRegistry (DrawingDefaults, the CFF font
 * data, is one). The registry keeps its owner but calls no member on it, so the interface has none.
 */
internal interface ResourceOwner
{
}
