/*
 * MatrixPool: the pool of transform matrices that a PageDrawingState is built with and keeps in its
 * `pool` field. Nothing takes a matrix from it or returns one in this code, so it holds nothing yet.
 */
internal sealed class MatrixPool
{
}
