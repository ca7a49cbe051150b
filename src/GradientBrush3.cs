/*
 * Brush state that starts in Linear mode; host is still null while the abi constructor runs,
 * because the helper is created first.
 */
using System;

internal sealed class GradientBrush3 : crf
{
	RendererHost host;
	abi helper;

	object first;
	object second;
	System.Nullable<bool> state;
	cgt mode;

	internal GradientBrush3(RendererHost host)
	{
		GradientBrush3 self = this;
		self.helper = new abi(self);
		self.host = host;
		mode = cgt.Linear;
	}
}
