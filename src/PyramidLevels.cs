/*
 * Builds a pyramid of levels for a width by height grid. Each side is halved, rounding up, from
 * one level to the next until the grid reaches 1 by 1. Every level gets a distance array, passed
 * to ArrayHelpers.Fill with int.MaxValue, and a visited array of matching size.
 */
using System;

internal sealed class PyramidLevels
{
	/// <summary>
	/// <b>Initializes a new instance of the PyramidLevels class.</b>
	/// </summary>
	/// <param name="height">The height</param>
	/// <param name="width">The width</param>
	public PyramidLevels(int height, int width)
	{
		if (width < 0 || height < 0)
		{
			throw new ArgumentException();
		}
		Width = width;
		Height = height;
		// A zero side gives no levels and empty outer arrays.
		if (width == 0 || height == 0)
		{
			LevelCount = 0;
		}
		else
		{
			LevelCount = 1;
			// For 5 by 3 the sizes are 5x3, 3x2, 2x1 and 1x1, so LevelCount is 4.
			while (height != 1 || width != 1)
			{
				width = width + 1 >> 1;
				height = height + 1 >> 1;
				LevelCount++;
			}
		}
		Distances = new int[LevelCount][];
		Visited = new int[LevelCount][];
		// Restores the original size, because the counting loop above changed width and height.
		width = Width;
		height = Height;
		for (int i = 0; i < LevelCount; i++)
		{
			Distances[i] = new int[height * width];
			ArrayHelpers.Fill(Distances[i], int.MaxValue);
			Visited[i] = new int[height * width];
			width = width + 1 >> 1;
			height = height + 1 >> 1;
		}
	}

	internal int Width;

	internal int Height;

	internal int LevelCount;

	internal int[][] Distances;

	internal int[][] Visited;
}
