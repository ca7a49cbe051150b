/*
 * A line annotation that keeps its coordinates in three forms: a value list, an int array and a
 * float array, converted from whichever type the constructor receives. Its setters store the new
 * value and then call Update with a key. Its two appearance properties each create a PageView on
 * first access and reuse it after that.
 */
#region LineAnnotation2 class
internal sealed partial class LineAnnotation2 : Annotation
{
	#region private variables
	private int[] intCoordinates;

	private float[] coordinates;

	internal ValueList points;

	private int lineExtension = 0;

	private BorderFormat border = new BorderFormat();

	private ImageSettings borderEffect = new ImageSettings();

	private float leaderLineLength;
	#endregion private variables

	#region ctors
	public LineAnnotation2(int[] values, string text)
	{
		points = new ValueList(values);
		intCoordinates = values;
		coordinates = ToFloats(values);
		Text = text;
	}

	internal LineAnnotation2(float[] values, string text)
	{
		points = new ValueList(values);
		Text = text;
		coordinates = values;
		intCoordinates = ToInts(values);
	}

	#endregion ctors

	#region properties
	public PageView ReviewHistory
	{
		get
		{
			// Created once on first read; the true flag separates this view from the one Comments
			// builds with false.
			if (normalAppearance != null) return normalAppearance;
			return normalAppearance = new PageView(this, true);
		}
	}

	public PageView Comments
	{
		get
		{
			if (downAppearance != null) return downAppearance;
			return downAppearance = new PageView(this, false);
		}
	}

	public ImageSettings BorderEffect
	{
		get
		{
			return borderEffect;
		}

		set
		{
			borderEffect = value;
			Update(StringLookup.Get(-1029601481));
		}
	}

	public BorderFormat Border
	{
		get
		{
			return border;
		}

		set
		{
			border = value;
			Update(StringLookup.Get(-1029598128));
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
			Update(StringLookup.Get(-1029579001));
		}
	}
	#endregion properties

	private static float[] ToFloats(int[] values)
	{
		return System.Array.ConvertAll(values, value => (float)value);
	}

	private static int[] ToInts(float[] values)
	{
		return System.Array.ConvertAll(values, value => (int)System.Math.Round(value));
	}
}
#endregion LineAnnotation2 class
