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
	/// Runs the parameterless constructor first, then copies three values through SetBounds,
	/// SetColorSpace and SetZoomMode, and the visibility flag. A null source throws before anything is copied.
	/// </summary>
	public CopyableState(CopyableState source) : this()
	{
		if (source == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029639339));
		}
		SetBounds(source.GetBounds());
		SetColorSpace(source.GetColorSpace());
		SetZoomMode(source.GetZoomMode());
		isVisible = source.IsVisible();
	}

	#endregion

	/// <summary>
	/// Leaves every value at its default.
	/// </summary>
	public CopyableState()
	{
	}

	internal Rect GetBounds()
	{
		return bounds;
	}

	internal void SetBounds(Rect value)
	{
		bounds = value;
	}

	internal object GetColorSpace()
	{
		return colorSpace;
	}

	internal void SetColorSpace(object value)
	{
		colorSpace = value;
	}

	internal ZoomMode GetZoomMode()
	{
		return zoomMode;
	}

	internal void SetZoomMode(ZoomMode value)
	{
		zoomMode = value;
	}

	internal bool IsVisible()
	{
		return isVisible;
	}
}
