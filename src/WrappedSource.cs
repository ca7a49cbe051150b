/// <summary>
/// Wraps an ImageReader3, passing it to the base and keeping it with an index that defaults to 0,
/// plus an aff instance held as StatusRecord.
/// </summary>
internal sealed class WrappedSource : LayerBase, ImageReader3, IMarkup
{
	ImageReader3 inner;
	int index;
	StatusRecord status = new aff();

	internal WrappedSource(ImageReader3 inner, int index) : base(inner)
	{
		WrappedSource self = this;
		self.inner = inner;
		self.index = index;
	}

	internal WrappedSource(ImageReader3 inner) : base(inner)
	{
		WrappedSource self = this;
		self.inner = inner;
		self.index = 0;
	}

}
