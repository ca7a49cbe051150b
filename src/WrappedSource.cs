/// <summary>
/// Wraps an ITiledImageSource, passing it to the base and keeping it with an index that defaults to 0,
/// plus an IntSampleBlock instance held as SampleBlockBase.
/// </summary>
internal sealed class WrappedSource : LayerBase, ITiledImageSource, IImageGeometry
{
	ITiledImageSource inner;
	int index;
	SampleBlockBase status = new IntSampleBlock();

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
