/*
 * FeatureRecord: one feature of a font's layout table: its tag and the indices of the lookups it applies.
 */
internal struct FeatureRecord
{
	internal string Tag;

	internal int[] Lookups;

	internal void aewa(string tag)
	{
		Tag = tag;
	}

	internal void aewa(int[] lookups)
	{
		Lookups = lookups;
	}
}
