/// <summary>
/// Line annotation that holds its points as integers or as floats, wrapped in a ValueList, with
/// border, extension and line-ending settings. Each setter calls NotifyChange with a key. The
/// border and the two PageView objects are created lazily on first read.
/// </summary>
internal sealed class LineShape : Annotation
{
	private BorderFormat border;

	internal ValueList pointsStore;

	private int lineExtension;

	internal ValueList endPoints;

	private LineEndingKind beginLineStyle;

	private LineEndingKind endLineStyle;

	private float leaderLineLength;

	private int[] intPoints;

	private float[] floatPoints;

	internal bool isClosed;

	public BorderFormat Border
	{
		get
		{
			if (border == null)
			{
				border = new BorderFormat();
			}
			return border;
		}
		set
		{
			border = value;
			NotifyChange(StringLookup.Get(-1029598128));
		}
	}

	public int LineExtension
	{
		get
		{
			return lineExtension;
		}
		set
		{
			lineExtension = value;
			NotifyChange(StringLookup.Get(-1029579001));
		}
	}

	public LineEndingKind BeginLineStyle
	{
		get
		{
			return beginLineStyle;
		}
		set
		{
			// NotifyChange runs even when the value is unchanged, because only the assignment sits
			// inside the check.
			if (beginLineStyle != value)
			{
				beginLineStyle = value;
			}
			NotifyChange(StringLookup.Get(-1029599285));
		}
	}

	public LineEndingKind EndLineStyle
	{
		get
		{
			return endLineStyle;
		}
		set
		{
			if (endLineStyle != value)
			{
				endLineStyle = value;
			}
			NotifyChange(StringLookup.Get(-1029599234));
		}
	}

	public PageView ReviewHistory
	{
		get
		{
			if (normalAppearance != null)
			{
				return normalAppearance;
			}
			return normalAppearance = new PageView(this, true);
		}
	}

	public PageView Comments
	{
		get
		{
			if (downAppearance != null)
			{
				return downAppearance;
			}
			return downAppearance = new PageView(this, false);
		}
	}

	/// <summary>
	/// Integer points leave floatPoints null and the float constructor leaves intPoints null, and
	/// both fill pointsStore.
	/// </summary>
	public LineShape(int[] points, string text)
	{
		pointsStore = new ValueList(points);
		intPoints = points;
		Text = text;
	}

	internal LineShape(float[] points, string text)
	{
		pointsStore = new ValueList(points);
		floatPoints = points;
		Text = text;
	}
}
