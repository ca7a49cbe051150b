/*
 * Abstract event data carrying a current value out of a total, a message and an area, along with a
 * required layout engine. A null engine throws, and the other values are stored unchecked.
 */
using System;

#pragma warning disable
internal abstract class ProgressEventArgs : EventArgs
{
	private int current;

	private int total;

	private string message;

	private Rect area;

	private ContentGraphics engine;

	internal ProgressEventArgs(ContentGraphics layoutEngine, int currentValue, int totalValue, Rect bounds, string text)
	{
		if (layoutEngine == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ms`Op[]f?p~p?t" + "d");
		}
		current = currentValue;
		total = totalValue;
		message = text;
		area = bounds;
		engine = layoutEngine;
	}
}
