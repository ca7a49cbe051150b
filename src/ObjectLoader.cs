/*
 * ObjectLoader: the object loader a DocumentSession keeps in its objectLoader field. No member of it
 * is called in this code, so it holds nothing yet.
 */
internal sealed class ObjectLoader
{
}
