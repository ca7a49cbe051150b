/*
 * HTTP cache use as the conversion request hands it on; the public HttpCacheMode is cast to it, so
 * both keep the same numbers.
 */
internal enum HttpCacheCode
{
	None,
	LocalOnly,
	All
}
