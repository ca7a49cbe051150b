/*
 * DocumentBase: an interface of DocumentSession and DrawingCanvas. No member is called through it, so it
 * declares nothing yet.
 */
internal interface DocumentBase
{
}
