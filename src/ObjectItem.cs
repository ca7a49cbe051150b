/*
 * ObjectItem: one script of a font's layout table (EntryBuilder's items): its tag and the feature
 * indices of its default language system.
 */
internal sealed class ObjectItem
{
	internal string Tag;

	internal int[] FeatureIndices;

	internal ObjectItem(string tag, int[] featureIndices)
	{
		Tag = tag;
		FeatureIndices = featureIndices;
	}
}
