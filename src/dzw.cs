/*
 * dzw: the transform held by TextElement (Transform). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class dzw
{
}
