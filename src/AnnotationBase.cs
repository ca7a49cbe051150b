/// <summary>
/// Shared annotation settings: title, styled text, font, color, borders, subject, icon, flags,
/// name, modified date, opacity, rotation, location, hidden state and appearance; isLocked and
/// lineWidth are internal, so other types in the assembly set them directly.
/// </summary>
internal abstract class AnnotationBase : NodeSettingsBase
{
	private string title;

	private StyledText styledText;

	private FontBase font;

	private ColorValue color;

	private object border;

	private string subject;

	private AnnotationIcon icon;

	private AnnotationFlag flags;

	private string annotationName;

	private string modifiedDate;

	private float opacity;

	private float rotation;

	private FloatPoint location;

	private bool isHidden;

	private object appearance;

	private object interiorBorder;

	internal bool isLocked;

	internal float lineWidth;
}
