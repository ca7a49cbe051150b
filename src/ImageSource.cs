/*
 * ImageSource: the image a Animation3D is built over and a ItemPlacementContext item refers to. No
 * member of it is read in this code, so it holds nothing yet.
 */
internal sealed class ImageSource
{
}
