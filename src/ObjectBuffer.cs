/*
 * Starts with an empty object list and the default abc value.
 */
using System.Collections.Generic;

#pragma warning disable
internal sealed class ObjectBuffer
{
	private List<object> items;

	private abc state;

	internal ObjectBuffer()
	{
		items = new List<object>();
		state = default(abc);
	}
}
