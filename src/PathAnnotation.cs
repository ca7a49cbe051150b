/*
 * Built from a PropertyBag. acpd is applied to the source and, when that source is a
 * ContentStream2, applied again to the same object through contentStream.
 */
using System.Collections.Generic;

internal sealed partial class PathAnnotation : cxa
{
	ContentStream2 contentStream;
	string[] names;
	int count;
	List<object> states;
	double[] values;
	int[] indices;
	int index;

	public PathAnnotation(PropertyBag source) : base(source)
	{
		PathAnnotation self = this;
		self.contentStream = source as ContentStream2;
		acpd(source);
		if (contentStream != null)
		{
			acpd(contentStream);
		}
	}
}
