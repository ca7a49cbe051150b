/*
 * Carries a state code, an active flag and a rectangle for a state change event; the handled flag
 * starts false.
 */
using System;

internal sealed class StateChangedEventArgs : EventArgs
{
	internal StateChangedEventArgs(int state, bool isActive, Rect bounds)
	{
		this.state = state;
		this.isActive = isActive;
		this.bounds = bounds;
	}

	private int state;

	private bool isActive;

	private bool handled;

	private Rect bounds;
}
