using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class MeasurementAnnotation : Annotation
{
	private BorderFormat border = new BorderFormat();

	private string label;

	private MeasureUnit unit;

	private FontBase font;

	private float fontSize;

	#region PreBuild

	public MeasurementAnnotation(Rect bounds) : base(bounds)
	{
	}

	#endregion

	#region BuildMethods

	public MeasureUnit Unit
	{
		get
		{
			return unit;
		}
		set
		{
			unit = value;
			this.OnPropertyChanged(StringLookup.sfz(-1029601443));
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
			this.OnPropertyChanged(StringLookup.sfz(-1029598128));
		}
	}

	public FontBase Font
	{
		get
		{
			// Defaults lazily to regular Helvetica at 8 points. A null value throws
			// NullReferenceException and keeps the current font.
			if (font == null)
			{
				font = new TextLayoutEngine(FontFamilyName.Helvetica, 8f, FontStyleFlags.Regular);
			}
			return font;
		}
		set
		{
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029361692));
			}
			font = value;
			this.OnPropertyChanged(StringLookup.sfz(-1029361692));
		}
	}

	public PageView Comments
	{
		get
		{
			// Uses the inherited downAppearance field as its cache, creating a PageView with false
			// on first read. ReviewHistory does the same with normalAppearance and true.
			if (downAppearance != null)
			{
				return downAppearance;
			}
			this.downAppearance = new PageView(this, false);
			return downAppearance;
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
			this.normalAppearance = new PageView(this, true);
			return normalAppearance;
		}
	}

	#endregion
}
