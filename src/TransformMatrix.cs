/*
 * TransformMatrix: the transform held by VectorElement (transform). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class TransformMatrix
{
}
