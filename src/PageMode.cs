/// <summary>
/// Document page modes, UseNone as 0 through UseAttachments as 5.
/// </summary>
internal enum PageMode
{
	UseNone,
	UseOutlines,
	UseThumbs,
	FullScreen,
	UseOC,
	UseAttachments
}
