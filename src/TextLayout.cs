/*
 * A text shape that holds its text, fresh metrics, the default asset mode and an optional format.
 * The text is set through SetText rather than directly.
 */
using System;

internal sealed class TextLayout : LayoutShapeBase
{
	public TextLayout(string text)
	{
		this.SetText(text);
	}

	internal TextMetrics Metrics = new TextMetrics();

	internal int Index;

	internal AssetIndex Mode = AssetIndex.Default;

	private Orientation orientation;

	internal TextElement Format;

	private bool wrapped;

	private string text;

	internal void SetText(string value)
	{
		text = value;
	}
}
