/*
 * ImageSource: the image a ScaledSource2 is built over and a LayoutContext3 item refers to. No
 * member of it is read in this code, so it holds nothing yet.
 */
internal sealed class ImageSource
{
}
