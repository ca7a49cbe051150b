/*
 * Viewer mode after full screen, the values of the NonFullScreenPageMode entry; the public
 * PdfViewerFullScreenExitMode is cast to it, so both keep the same numbers.
 */
internal enum NativeFullScreenExitMode
{
	UseNone,
	UseOutlines,
	UseThumbs,
	UseOC
}
