/*
 * Page orientation as the engine stores it: portrait pages are at least as tall as wide, landscape
 * pages wider than tall.
 */
internal enum OrientationValue
{
	Portrait,
	Landscape
}
