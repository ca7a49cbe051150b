/*
 * CSS media type the engine renders with (ApiClient.MediaType): print, or screen otherwise.
 */
internal enum EngineCssMediaType
{
	Screen = 0,
	Print = 1,
}
