/*
 * Engine failure that ApiClient recognised as temporary (IsRetryableError); a caller may try the
 * conversion again.
 */
internal sealed class bc : System.Exception
{
	internal bc(string message, System.Exception innerException)
		: base(message, innerException)
	{
	}
}
