/*
 * Holds the BitStream given at construction and an IsDirty flag that starts false.
 */
using System.Collections.Generic;

internal sealed class ActionState
{
	private BitStream domFile;
	private List<object> bookmarks;
	private List<object> seeAlso;
	public bool IsDirty = false;

	internal ActionState(BitStream domFile)
	{
		this.domFile = domFile;
	}
}
