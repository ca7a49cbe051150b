/// <summary>
/// Wraps an ITiledImageSource, passing it to the base and keeping it with an index that defaults to 0,
/// plus an IntSampleBlock instance held as StatusRecord.
/// </summary>
internal sealed class WrappedSource : LayerBase, ITiledImageSource, IMarkup
{
	ITiledImageSource inner;
	int index;
	StatusRecord status = new IntSampleBlock();

	internal WrappedSource(ITiledImageSource inner, int index) : base(inner)
	{
		WrappedSource self = this;
		self.inner = inner;
		self.index = index;
	}

	internal WrappedSource(ITiledImageSource inner) : base(inner)
	{
		WrappedSource self = this;
		self.inner = inner;
		self.index = 0;
	}

}
