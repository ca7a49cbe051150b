/*
 * CSS media type the engine renders with (ApiClient.MediaType): print, or screen otherwise.
 */
internal enum aun
{
	Screen = 0,
	Print = 1,
}
