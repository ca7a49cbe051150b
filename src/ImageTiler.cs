/*
 * Presents a single-component source image as a grid of tiles placed at an image offset. The
 * constructor checks the source and fills in missing tile sizes. It moves the tile origin to the
 * last tile boundary at or before the image offset and counts tile columns and rows. ToString
 * reports the source, the component count and the tile size.
 */
using System;

internal sealed partial class ImageTiler : LayerBase, ITiledImageSource, IImageGeometry
{
	private ITiledImageSource source;

	private int imageX;

	private int imageY;

	private int tileOriginX;

	private int tileOriginY;

	private int tileWidth;

	private int tileHeight;

	private int tileColumns;

	private int tileRows;

	private int[] firstOffsets;

	private int[] secondOffsets;

	private int[] firstSizes;

	private int[] secondSizes;

	private int currentColumn;

	private int currentRow;

	private int currentX;

	private int currentY;

	internal ImageTiler(ITiledImageSource source, int x0, int y0, int subsamplingX, int subsamplingY, int tilesX, int tilesY)
		: base(source)
	{
		this.source = source;
		imageX = x0;
		imageY = y0;
		tileOriginX = subsamplingX;
		tileOriginY = subsamplingY;
		tileWidth = tilesX;
		tileHeight = tilesY;
		// Only a single-component source with origin 0,0 is accepted, and anything else throws
		// ArgumentException.
		if (source.GetComponentCount() != 1)
		{
			throw new ArgumentException(StringLookup.Get(-1029490802));
		}
		if (source.GetOriginX() != 0 || source.GetOriginY() != 0)
		{
			throw new ArgumentException(StringLookup.Get(-1029490780));
		}
		// All offsets and sizes must be non-negative, and the tile origin may not lie past the
		// image offset.
		if (imageX < 0 || imageY < 0 || tileOriginX < 0 || tileOriginY < 0 || tileWidth < 0 || tileHeight < 0 || tileOriginX > imageX || tileOriginY > imageY)
		{
			throw new ArgumentException(StringLookup.Get(-1029490751));
		}
		// A tile size of 0 means one tile from the tile origin to the image's far edge. For
		// example, imageX 10, width 300 and origin 0 give a tile width of 310.
		if (tileWidth == 0)
		{
			tileWidth = imageX + source.GetWidth() - tileOriginX;
		}
		if (tileHeight == 0)
		{
			tileHeight = imageY + source.GetHeight() - tileOriginY;
		}
		// Moves the tile origin forward by whole tiles, to the last boundary not past the image
		// offset. For example, imageX 250, origin 0 and tile width 100 give an origin of 200.
		if (imageX - tileOriginX >= tileWidth)
		{
			tileOriginX += (imageX - tileOriginX) / tileWidth * tileWidth;
		}
		if (imageY - tileOriginY >= tileHeight)
		{
			tileOriginY += (imageY - tileOriginY) / tileHeight * tileHeight;
		}
		// Counts tiles from 0 to the image's far edge and rounds up. For example, imageX 250 plus
		// width 300, over tile width 100, gives ceil(5.5) = 6 columns.
		tileColumns = (int)Math.Ceiling((imageX + source.GetWidth()) / (double)tileWidth);
		tileRows = (int)Math.Ceiling((imageY + source.GetHeight()) / (double)tileHeight);
	}

	public override string ToString()
	{
		return StringLookup.Get(-1029490877) + source + StringLookup.Get(-1029355263) + GetComponentCount() + StringLookup.Get(-1029490823) + tileWidth + StringLookup.Get(-1029491050) + tileHeight;
	}
}
