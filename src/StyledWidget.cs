internal partial class StyledWidget : CheckableWidgetBase
{
	private MarkerShape style;

	private FormXObject appearance1;

	private FormXObject appearance2;

	private FormXObject appearance3;

	private FormXObject appearance4;

	public MarkerShape Style
	{
		get
		{
			return style;
		}
		set
		{
			// Only a changed value is stored and passed to the widget appearance, but RaisePropertyChanged runs on
			// every set, even an unchanged one.
			if (style != value)
			{
				style = value;
				GetAppearance().WidgetAppearance.SetCaption(GetMarkCharacter(style));
			}
			RaisePropertyChanged(StringLookup.sfz(-1029601525));
		}
	}

	/// <summary>
	/// The ZapfDingbats character a check box or radio button with the given mark shows (its
	/// /MK /CA caption).
	/// </summary>
	private static string GetMarkCharacter(MarkerShape shape)
	{
		switch (shape)
		{
			case MarkerShape.Circle: return "l";
			case MarkerShape.Cross: return "8";
			case MarkerShape.Diamond: return "u";
			case MarkerShape.Square: return "n";
			case MarkerShape.Star: return "H";
			default: return "4";
		}
	}
}
