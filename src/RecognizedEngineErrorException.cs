/*
 * Engine failure that ApiClient recognised as temporary (IsRetryableError); a caller may try the
 * conversion again.
 */
internal sealed class RecognizedEngineErrorException : System.Exception
{
	internal RecognizedEngineErrorException(string message, System.Exception innerException)
		: base(message, innerException)
	{
	}
}
