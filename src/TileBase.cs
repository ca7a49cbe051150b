/*
 * A coding option given per tile and per component of a tiled image. A value can be set for the
 * whole image, for a component, for a tile, or for one tile-component cell; iiq keeps, per cell,
 * which of these applies (0 whole image, 1 component, 2 tile, 3 cell), and a read of a cell takes
 * the most specific value set for it. SplitCells reads index lists such as "t0,2-4" or "c1".
 */
using System;
using System.Collections.Generic;

/// <summary>
/// An option value per tile and component, with image, component and tile defaults.
/// </summary>
internal class TileBase
{
	/// <summary>Number of tiles (the rows of the grid).</summary>
	internal int iio;

	/// <summary>Number of components (the columns of the grid).</summary>
	internal int iip;

	/// <summary>Per tile and component: 0 image default, 1 component, 2 tile, 3 own value.</summary>
	internal byte[][] iiq;

	/// <summary>Component defaults, indexed by component.</summary>
	internal object[] iis;

	/// <summary>Tile defaults, indexed by tile.</summary>
	internal object[] iit;

	/// <summary>Values of single cells, keyed by CellKey.</summary>
	internal Dictionary<string, object> iiu;

	/// <summary>Which scopes this option allows (per component, per tile, or both).</summary>
	internal byte kind;

	private object defaultValue;

	internal TileBase(int tiles, int components, byte kind)
	{
		iio = tiles;
		iip = components;
		this.kind = kind;
		iiq = new byte[tiles][];
		for (int i = 0; i < tiles; i++)
		{
			iiq[i] = new byte[components];
		}
	}

	private static string CellKey(int tile, int component)
	{
		return "t" + tile + "c" + component;
	}

	/// <summary>Sets the value for the whole image.</summary>
	internal void __nd9e668088a2fe423a39fb7a2(object value)
	{
		defaultValue = value;
	}

	/// <summary>The value for the whole image.</summary>
	internal object __nc429d321023fa8d93c0097cf()
	{
		return defaultValue;
	}

	/// <summary>Sets the default of one component, for the tiles that have nothing more specific.</summary>
	internal void __nd9e668088a2fe423a39fb7a2(int component, object value)
	{
		if (iis == null)
		{
			iis = new object[iip];
		}
		for (int t = iio - 1; t >= 0; t--)
		{
			if (iiq[t][component] < 1)
			{
				iiq[t][component] = 1;
			}
		}
		iis[component] = value;
	}

	/// <summary>The default of one component, or the image value when none is set.</summary>
	internal object __nd9e668088a2fe423a39fb7a2(int component)
	{
		if (iis == null || iis[component] == null)
		{
			return defaultValue;
		}
		return iis[component];
	}

	/// <summary>Sets the default of one tile, for the components that have no own value there.</summary>
	internal void __nc429d321023fa8d93c0097cf(int tile, object value)
	{
		if (iit == null)
		{
			iit = new object[iio];
		}
		for (int c = iip - 1; c >= 0; c--)
		{
			if (iiq[tile][c] < 2)
			{
				iiq[tile][c] = 2;
			}
		}
		iit[tile] = value;
	}

	/// <summary>The default of one tile, or the image value when none is set.</summary>
	internal object __nc429d321023fa8d93c0097cf(int tile)
	{
		if (iit == null || iit[tile] == null)
		{
			return defaultValue;
		}
		return iit[tile];
	}

	/// <summary>Sets the value of one tile-component cell.</summary>
	internal void __nd9e668088a2fe423a39fb7a2(int tile, int component, object value)
	{
		if (iiu == null)
		{
			iiu = new Dictionary<string, object>();
		}
		iiq[tile][component] = 3;
		iiu[CellKey(tile, component)] = value;
	}

	/// <summary>The value that applies to one tile-component cell.</summary>
	internal object __nd9e668088a2fe423a39fb7a2(int tile, int component)
	{
		switch (iiq[tile][component])
		{
			case 1:
				return __nd9e668088a2fe423a39fb7a2(component);
			case 2:
				return __nc429d321023fa8d93c0097cf(tile);
			case 3:
				object value;
				return iiu.TryGetValue(CellKey(tile, component), out value) ? value : null;
			default:
				return defaultValue;
		}
	}

	/// <summary>Which scope applies to a cell (0 image, 1 component, 2 tile, 3 own value).</summary>
	internal byte __nd7d4d06b776ffc847c5bd80e(int tile, int component)
	{
		return iiq[tile][component];
	}

	/// <summary>Whether a component has its own default.</summary>
	internal bool __nad14314ed95f320a5f720802(int component)
	{
		return iis != null && iis[component] != null;
	}

	/// <summary>Whether a tile has its own default.</summary>
	internal bool __n7bfd790fc1f46f7da8ad382f(int tile)
	{
		return iit != null && iit[tile] != null;
	}

	/// <summary>Whether a tile-component cell has its own value.</summary>
	internal bool __n42cca54144ce767a520f8b4b(int tile, int component)
	{
		object value;
		return iiu != null && iiu.TryGetValue(CellKey(tile, component), out value) && value != null;
	}

	/// <summary>
	/// Reads the index list after a one-letter prefix ("t0,2-4": 0, 2, 3 and 4) into flags for
	/// indexes 0 to count - 1. A malformed list or an index out of range throws ArgumentException.
	/// </summary>
	internal static bool[] SplitCells(string word, int count)
	{
		bool[] selected = new bool[count];
		int index = -1;
		int last = -1;
		bool range = false;
		for (int i = 1; i < word.Length; i++)
		{
			char c = word[i];
			if (char.IsDigit(c))
			{
				index = (index == -1 ? 0 : index * 10) + (c - '0');
				continue;
			}
			if (index == -1 || (c != ',' && c != '-'))
			{
				throw new ArgumentException("Bad index list: " + word);
			}
			MarkCells(selected, word, last, index, range);
			range = c == '-';
			last = index;
			index = -1;
		}
		MarkCells(selected, word, last, index, range);
		return selected;
	}

	private static void MarkCells(bool[] selected, string word, int last, int index, bool range)
	{
		if (index < 0 || index >= selected.Length)
		{
			throw new ArgumentException("Index out of range in " + word + ": " + index);
		}
		if (range)
		{
			for (int j = last + 1; j < index; j++)
			{
				selected[j] = true;
			}
		}
		selected[index] = true;
	}
}
