/*
 * FeatureRecord: one feature of a font's layout table: its tag and the indices of the lookups it applies.
 */
internal struct FeatureRecord
{
	internal string Tag;

	internal int[] Lookups;

	internal void SetTag(string tag)
	{
		Tag = tag;
	}

	internal void SetLookups(int[] lookups)
	{
		Lookups = lookups;
	}
}
