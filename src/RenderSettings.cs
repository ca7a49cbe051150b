/// <summary>
/// Bundle of rendering options: visibility, four colors, opacity 1, default blend, quality and
/// render modes, a limit of 100, fill and stroke patterns, scale, zoom of 1, offset and rotation;
/// enabled starts true.
/// </summary>
internal sealed class RenderSettings
{
	internal bool isVisible;

	internal ColorValue colorA = ColorValue.CreateEmpty();

	internal ColorValue colorB = ColorValue.CreateEmpty();

	internal ColorValue colorC = ColorValue.CreateEmpty();

	internal ColorValue colorD = ColorValue.CreateEmpty();

	internal alk shape;

	internal float opacity = 1f;

	internal dbj blendMode = dbj.Default;

	internal cja quality = cja.Default;

	internal acw renderMode = acw.Default;

	internal int limit = 100;

	internal bqc fillPattern;

	internal amu strokePattern;

	internal float scaleX;

	internal float scaleY;

	internal float zoomX = 1f;

	internal float zoomY = 1f;

	internal float offsetX;

	internal float offsetY;

	internal float rotation;

	internal bool enabled = true;
}
