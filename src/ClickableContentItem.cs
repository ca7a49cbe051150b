/// <summary>
/// Represents a clickable annotation whose activation mode, embedded content and presentation style
/// are stored in internal fields. Each public setter stores its value and then calls OnPropertyChanged with a key
/// for that property. The appearance settings are created the first time they are read.
/// </summary>
internal sealed class ClickableContentItem : Annotation
{
	/// <summary>
	/// The appearance of the annotation.
	/// </summary>
	public AppearanceSettings Appearance
	{
		get
		{
			if (appearance == null)
			{
				appearance = new AppearanceSettings(this);
				// Creating the appearance also clears the inherited visible flag, and this happens
				// only on that first read.
				visible = false;
			}
			return appearance;
		}
	}

	/// <summary>
	/// Gets or sets the activation mode.
	/// </summary>
	public ActivationCondition ActivationMode
	{
		get
		{
			return ActivationKind;
		}
		set
		{
			ActivationKind = value;
			OnPropertyChanged(StringLookup.sfz(-1029579320));
		}
	}

	/// <summary>
	/// Gets or sets the content of the annotation.
	/// </summary>
	public EmbeddedFile Content
	{
		get
		{
			return Body;
		}
		set
		{
			// A null value leaves Body unchanged, but OnPropertyChanged still runs.
			if (value != null)
			{
				Body = value;
			}
			OnPropertyChanged(StringLookup.sfz(-1029579265));
		}
	}

	/// <summary>
	/// Gets or sets the presentation style.
	/// </summary>
	public ContentPresentationStyle PresentationStyle
	{
		get
		{
			return Style;
		}
		set
		{
			Style = value;
			OnPropertyChanged(StringLookup.sfz(-1029579283));
		}
	}

	/// <summary>
	/// Specifies how the annotation is activated.
	/// </summary>
	internal ActivationCondition ActivationKind = ActivationCondition.Click;

	/// <summary>
	/// Specifies the content to display for the annotation.
	/// </summary>
	internal EmbeddedFile Body;

	/// <summary>
	/// Specifies the presentation style of the annotation.
	/// </summary>
	internal ContentPresentationStyle Style;

	private bool flag;

	private AppearanceSettings appearance;

	public ClickableContentItem(Rect rect) : base(rect) {}
}
