/*
 * IEmbeddedFile: what an annotation that carries a file asks of it, the file's name.
 */
internal interface IEmbeddedFile
{
	string GetFileName();
}
