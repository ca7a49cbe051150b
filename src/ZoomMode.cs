/// <summary>
/// Zoom choices: FitPage 0, FitElement 1, FitColumnsToPage 2.
/// </summary>
internal enum ZoomMode
{
	FitPage,
	FitElement,
	FitColumnsToPage
}
