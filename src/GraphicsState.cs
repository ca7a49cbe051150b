/*
 * Mutable drawing state for one canvas: a clip flag, line and dash settings, flatness, smoothness,
 * opacity and font. It also holds a per-renderer map of page contents, which starts empty. Canvas
 * is fixed at construction.
 */
using System.Collections.Generic;
using SelectPdf;

internal sealed class GraphicsState
{
	/// <summary>
	/// <b>Initializes a new instance of the GraphicsState class.</b>
	/// </summary>
	internal GraphicsState(LocaleVariants canvas)
	{
		Canvas = canvas;
	}

	internal bool IsClipped;

	internal float LineWidth;

	internal float DashPhase;

	internal float MiterLimit;

	internal float Flatness;

	internal float Smoothness;

	internal float Opacity;

	internal OrientationValue Font;

	internal readonly LocaleVariants Canvas;

	private readonly Dictionary<DocumentRenderer, PageContent> pageContents = new Dictionary<DocumentRenderer, PageContent>();
}
