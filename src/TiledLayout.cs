/*
 * Combines several image components, each with exactly one dimension, into one tiled layout. The
 * constructor checks that the component and index arrays have the same length. It rejects any
 * component with more than one dimension or with nonzero padding. It then takes the largest tile
 * width and height across all components and, for each component, stores how many of its tiles
 * cover that largest tile, rounded up.
 */
using System;

internal sealed partial class TiledLayout : ITiledImageSource, IImageGeometry
{
    internal TiledLayout(ITiledImageSource[] c, int[] x)
    {
        this.components = c;
        this.componentIndices = x;
        // This check comes before the loops because they read both arrays with the same i.
        if (this.components.Length != this.componentIndices.Length)
        {
            throw new ArgumentException(StringLookup.sfz(-1029597871));
        }
        this.componentCount = c.Length;
        this.horizontalFactors = new int[this.componentCount];
        this.verticalFactors = new int[this.componentCount];
        int i = 0;
        for (; i < this.componentCount; i++)
        {
            if (c[i].GetDimensionCount() != 1 || c[i].GetPaddingX(x[i]) != 0 || c[i].GetPaddingY(x[i]) != 0)
            {
                throw new ArgumentException(StringLookup.sfz(-1029597828));
            }
        }
        // Both maxima start at 0, so they stay 0 when there are no components.
        int j = 0;
        int k = 0;
        i = 0;
        for (; i < this.componentCount; i++)
        {
            if (c[i].GetTileWidth(x[i]) > j)
            {
                j = c[i].GetTileWidth(x[i]);
            }
            if (c[i].GetTileHeight(x[i]) > k)
            {
                k = c[i].GetTileHeight(x[i]);
            }
        }
        this.maxTileWidth = j;
        this.maxTileHeight = k;
        i = 0;
        for (; i < this.componentCount; i++)
        {
            // Ceiling division. With a largest width of 64 and a component tile width of 24, (64 +
            // 23) / 24 = 3. The widest component gets (64 + 63) / 64 = 1. A tile size of 0 would
            // throw DivideByZeroException.
            this.horizontalFactors[i] = (j + c[i].GetTileWidth(x[i]) - 1) / c[i].GetTileWidth(x[i]);
            this.verticalFactors[i] = (k + c[i].GetTileHeight(x[i]) - 1) / c[i].GetTileHeight(x[i]);
        }
    }
    public override string ToString()
    {
        // Writes the largest tile size, then one entry per component; for a null component,
        // nothing follows its index.
        string text = StringLookup.sfz(-1029597989) + this.maxTileWidth.ToString() + StringLookup.sfz(-1029358252) + this.maxTileHeight.ToString();
        int i = 0;
        while (i < this.componentCount)
        {
            text = text + StringLookup.sfz(-1029597961) + i.ToString() + StringLookup.sfz(-1029434832) + this.components[i]?.ToString();
            i++;
        }
        return text;
    }
    private ITiledImageSource[] components;
    private int[] componentIndices;
    private int[] horizontalFactors, verticalFactors;
    private int maxTileWidth, maxTileHeight, componentCount;

    /// <summary>
    /// The joined image is as wide and high as its largest component.
    /// </summary>
    public int GetWidth()
    {
        return this.maxTileWidth;
    }

    public int GetHeight()
    {
        return this.maxTileHeight;
    }

    /// <summary>
    /// Component c keeps the size it has in its own source.
    /// </summary>
    public int GetTileWidth(int c)
    {
        return this.components[c].GetTileWidth(this.componentIndices[c]);
    }

    public int GetTileHeight(int c)
    {
        return this.components[c].GetTileHeight(this.componentIndices[c]);
    }

    /// <summary>
    /// The constructor accepts only components without an offset, so every component starts at 0.
    /// </summary>
    public int GetPaddingX(int c)
    {
        return 0;
    }

    public int GetPaddingY(int c)
    {
        return 0;
    }

    public int GetComponentCount()
    {
        return this.componentCount;
    }

    /// <summary>
    /// The joined image is one tile (the constructor accepts only untiled components) placed at
    /// the origin.
    /// </summary>
    public int GetDimensionCount()
    {
        return 1;
    }

    public int GetOriginX()
    {
        return 0;
    }

    public int GetOriginY()
    {
        return 0;
    }
}
