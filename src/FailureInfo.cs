/*
 * Pairs a form element with the exception raised for it, storing both as given.
 */
using System;

internal sealed class FailureInfo
{
	internal FailureInfo(FormElement element, Exception error)
	{
		this.element = element;
		this.error = error;
	}

	private FormElement element;

	private Exception error;
}
