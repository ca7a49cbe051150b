/*
 * A coding option given per tile and per component of a tiled image. A value can be set for the
 * whole image, for a component, for a tile, or for one tile-component cell; cellScopes keeps, per cell,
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
	internal int tileCount;

	/// <summary>Number of components (the columns of the grid).</summary>
	internal int componentCount;

	/// <summary>Per tile and component: 0 image default, 1 component, 2 tile, 3 own value.</summary>
	internal byte[][] cellScopes;

	/// <summary>Component defaults, indexed by component.</summary>
	internal object[] componentDefaults;

	/// <summary>Tile defaults, indexed by tile.</summary>
	internal object[] tileDefaults;

	/// <summary>Values of single cells, keyed by CellKey.</summary>
	internal Dictionary<string, object> cellValues;

	/// <summary>Which scopes this option allows (per component, per tile, or both).</summary>
	internal byte kind;

	private object defaultValue;

	internal TileBase(int tiles, int components, byte kind)
	{
		tileCount = tiles;
		componentCount = components;
		this.kind = kind;
		cellScopes = new byte[tiles][];
		for (int i = 0; i < tiles; i++)
		{
			cellScopes[i] = new byte[components];
		}
	}

	private static string CellKey(int tile, int component)
	{
		return "t" + tile + "c" + component;
	}

	/// <summary>Sets the value for the whole image.</summary>
	internal void SetDefault(object value)
	{
		defaultValue = value;
	}

	/// <summary>The value for the whole image.</summary>
	internal object GetDefault()
	{
		return defaultValue;
	}

	/// <summary>Sets the default of one component, for the tiles that have nothing more specific.</summary>
	internal void SetComponentDefault(int component, object value)
	{
		if (componentDefaults == null)
		{
			componentDefaults = new object[componentCount];
		}
		for (int t = tileCount - 1; t >= 0; t--)
		{
			if (cellScopes[t][component] < 1)
			{
				cellScopes[t][component] = 1;
			}
		}
		componentDefaults[component] = value;
	}

	/// <summary>The default of one component, or the image value when none is set.</summary>
	internal object GetComponentDefault(int component)
	{
		if (componentDefaults == null || componentDefaults[component] == null)
		{
			return defaultValue;
		}
		return componentDefaults[component];
	}

	/// <summary>Sets the default of one tile, for the components that have no own value there.</summary>
	internal void SetTileDefault(int tile, object value)
	{
		if (tileDefaults == null)
		{
			tileDefaults = new object[tileCount];
		}
		for (int c = componentCount - 1; c >= 0; c--)
		{
			if (cellScopes[tile][c] < 2)
			{
				cellScopes[tile][c] = 2;
			}
		}
		tileDefaults[tile] = value;
	}

	/// <summary>The default of one tile, or the image value when none is set.</summary>
	internal object GetTileDefault(int tile)
	{
		if (tileDefaults == null || tileDefaults[tile] == null)
		{
			return defaultValue;
		}
		return tileDefaults[tile];
	}

	/// <summary>Sets the value of one tile-component cell.</summary>
	internal void SetCellValue(int tile, int component, object value)
	{
		if (cellValues == null)
		{
			cellValues = new Dictionary<string, object>();
		}
		cellScopes[tile][component] = 3;
		cellValues[CellKey(tile, component)] = value;
	}

	/// <summary>The value that applies to one tile-component cell.</summary>
	internal object GetCellValue(int tile, int component)
	{
		switch (cellScopes[tile][component])
		{
			case 1:
				return GetComponentDefault(component);
			case 2:
				return GetTileDefault(tile);
			case 3:
				object value;
				return cellValues.TryGetValue(CellKey(tile, component), out value) ? value : null;
			default:
				return defaultValue;
		}
	}

	/// <summary>Which scope applies to a cell (0 image, 1 component, 2 tile, 3 own value).</summary>
	internal byte GetScope(int tile, int component)
	{
		return cellScopes[tile][component];
	}

	/// <summary>Whether a component has its own default.</summary>
	internal bool HasComponentDefault(int component)
	{
		return componentDefaults != null && componentDefaults[component] != null;
	}

	/// <summary>Whether a tile has its own default.</summary>
	internal bool HasTileDefault(int tile)
	{
		return tileDefaults != null && tileDefaults[tile] != null;
	}

	/// <summary>Whether a tile-component cell has its own value.</summary>
	internal bool HasCellValue(int tile, int component)
	{
		object value;
		return cellValues != null && cellValues.TryGetValue(CellKey(tile, component), out value) && value != null;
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
