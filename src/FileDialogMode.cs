/// <summary>
/// File dialog modes, Open as 0 or Save as 1.
/// </summary>
internal enum FileDialogMode
{
	Open,
	Save
}
