/*
 * Model3DViewCollection: the views of a 3D presentation asset, as PresentationPage.Views returns them. No member of
 * it is called in this code, so it holds nothing yet.
 */
internal sealed class Model3DViewCollection
{
}
