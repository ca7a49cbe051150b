/*
 * Keeps an in-memory buffer, the current render state, a history of earlier states and a target
 * color record. Each session starts with an empty buffer and history.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class RenderSession
{
	public RenderSession()
	{
		this.Buffer = new MemoryStream();
	}

	internal MemoryStream Buffer;

	internal RenderState Current = new RenderState();

	internal List<RenderState> History = new List<RenderState>();

	internal ColorRecord Target;
}
