using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal partial class CopyableState
{
	private bool isVisible;

	private Rect bounds;

	private object colorSpace;

	private ZoomMode zoomMode;

	#region PreBuild

	/// <summary>
	/// Runs the parameterless constructor first, then copies three values through the pue overloads
	/// and the visibility flag. A null source throws before anything is copied.
	/// </summary>
	public CopyableState(CopyableState source) : this()
	{
		if (source == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029639339));
		}
		pue(source.altu());
		pue(source.pue());
		pue(source.altv());
		isVisible = source.altw();
	}

	#endregion

	/// <summary>
	/// Leaves every value at its default.
	/// </summary>
	public CopyableState()
	{
	}

	internal Rect altu()
	{
		return bounds;
	}

	internal void pue(Rect value)
	{
		bounds = value;
	}

	internal object pue()
	{
		return colorSpace;
	}

	internal void pue(object value)
	{
		colorSpace = value;
	}

	internal ZoomMode altv()
	{
		return zoomMode;
	}

	internal void pue(ZoomMode value)
	{
		zoomMode = value;
	}

	internal bool altw()
	{
		return isVisible;
	}
}
