/// <summary>
/// Text settings: widths default to -1, line height to 1.2 and scale to 0.
/// </summary>
internal sealed class TextOptions
{
	internal bek font;

	internal ColorValue color = ColorValue.CreateEmpty();

	internal float minWidth = -1f;

	internal float maxWidth = -1f;

	internal float scale;

	internal float lineHeight = 1.2f;
}
