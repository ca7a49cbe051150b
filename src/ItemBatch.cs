/*
 * Groups dik items, in a list that starts empty, under an owning settings store.
 */
using System.Collections.Generic;

#pragma warning disable
internal sealed class ItemBatch
{
	internal SettingsStore2 batchOwner;

	internal List<dik> batchItems = new List<dik>();

	public ItemBatch()
	{
	}
}
