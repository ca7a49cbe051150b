/*
 * Event data naming the Annotation that raised it and some accompanying text.
 */
using System;

internal sealed class ItemEventArgs : EventArgs
{
	internal Annotation Source;

	internal string Text;

	internal ItemEventArgs(Annotation source, string text)
	{
		Source = source;
		Text = text;
	}
}
