/*
 * Event data for a selection on a control. The index starts at -1 until it is set.
 */
using System;

internal sealed class SelectionEventArgs : EventArgs
{
	private PdfFormFieldBase control;

	private ListFieldOption properties;

	private object entry;

	private string text;

	private int index = -1;

	internal SelectionEventArgs(PdfFormFieldBase c)
	{
		control = c;
	}
}
