using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed class RenderTargetSet
{
	public TileBase BaseLayer;

	public DataSource SourceStream;

	public GridSource IndexTable;

	public PaletteBuffer Palette;

	internal ValueRangeParser Histogram;

	public LookupBuffer Lookup;

	public TileLoader ColorBuffer;

	public TileLoader DepthBuffer;

	public TileLoader MaskBuffer;

	public TileBase VertexBuffer;

	public BlendBuffer Blend;

	public TileBase Overlay;

	public TileBase NormalBuffer;

	public CompositeBuffer Composite;

	public TileBase Highlight;

	public TileBase Shadow;

	public SamplerBuffer Sampler;

	public TileBase ValidityBuffer;

	/// <summary>
	/// Every buffer gets the same width and height. The first group gets 2 as its third argument
	/// and the second group gets 1.
	/// </summary>
	public RenderTargetSet(int width, int height)
	{
		IndexTable = new GridSource(width, height, 2);
		Palette = new PaletteBuffer(width, height, 2);
		Histogram = new ValueRangeParser(width, height, 2);
		Lookup = new LookupBuffer(width, height, 2);
		ColorBuffer = new TileLoader(width, height, 2);
		Blend = new BlendBuffer(width, height, 2);
		VertexBuffer = new TileBase(width, height, 2);
		NormalBuffer = new TileBase(width, height, 2);
		Sampler = new SamplerBuffer(width, height, 2);
		// The composite buffer takes the color buffer, so ColorBuffer must already exist; moving
		// this line above it would pass null.
		Composite = new CompositeBuffer(width, height, 2, ColorBuffer);
		DepthBuffer = new TileLoader(width, height, 1);
		MaskBuffer = new TileLoader(width, height, 1);
		Overlay = new TileBase(width, height, 1);
		Highlight = new TileBase(width, height, 1);
		Shadow = new TileBase(width, height, 1);
		ValidityBuffer = new TileBase(width, height, 1);
		BaseLayer = new TileBase(width, height, 1);
		// The validity buffer is the only one explicitly set to false after creation. SourceStream
		// is never assigned here and stays null.
		ValidityBuffer.SetDefault(false);
	}

	/// <summary>
	/// The decoder table of the set (StatusDescriptor keeps it); no set is given one here.
	/// </summary>
	public DecoderTable Table;
}
