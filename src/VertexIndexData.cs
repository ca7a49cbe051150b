using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed partial class VertexIndexData : BoundBase
{
	internal VertexIndexData(float[] xValues, float[] yValues, int[] indices, byte[] data)
		: this()
	{
		SetBuffers(xValues, yValues, indices, data);
		SetBuffers(xValues, yValues);
		SetBuffers(indices, data);
	}

	internal VertexIndexData(float[] xValues, float[] yValues, int[] indices, int[] data)
		: this()
	{
		SetBuffers(xValues, yValues, indices, data);
		SetBuffers(xValues, yValues);
		SetBuffers(indices, data);
	}

	internal VertexIndexData(float[] xValues, float[] yValues, int[] indices, float[] data, int count)
		: this()
	{
		SetBuffers(xValues, yValues, indices, data);
		// Unlike the two constructors above, this one refreshes the bounds straight after storing
		// the buffers; count is not used here.
		UpdateBounds();
	}

	/// <summary>The x and y coordinates of the vertices.</summary>
	private float[] xs, ys;

	/// <summary>The vertex indices and the per-vertex data (colour components or flags).</summary>
	private int[] vertexIndices;

	private Array vertexData;

	/// <summary>The smallest rectangle holding every vertex.</summary>
	private float minX, minY, maxX, maxY;

	private VertexIndexData()
		: base(new PropertyBag())
	{
	}

	/// <summary>
	/// Keeps all four buffers.
	/// </summary>
	private void SetBuffers(float[] xValues, float[] yValues, int[] indices, Array data)
	{
		xs = xValues;
		ys = yValues;
		vertexIndices = indices;
		vertexData = data;
	}

	/// <summary>
	/// Keeps the coordinates, which come in pairs (as many x values as y values), and takes the
	/// bounds from them.
	/// </summary>
	private void SetBuffers(float[] xValues, float[] yValues)
	{
		if (xValues.Length != yValues.Length)
		{
			throw new ArgumentException(nameof(yValues));
		}
		xs = xValues;
		ys = yValues;
		UpdateBounds();
	}

	/// <summary>
	/// Keeps the indices and the per-vertex data.
	/// </summary>
	private void SetBuffers(int[] indices, Array data)
	{
		vertexIndices = indices;
		vertexData = data;
	}

	/// <summary>
	/// The bounds of the vertices; all zero when there are none.
	/// </summary>
	private void UpdateBounds()
	{
		minX = minY = maxX = maxY = 0f;
		for (int i = 0; i < xs.Length && i < ys.Length; i++)
		{
			if (i == 0 || xs[i] < minX) minX = xs[i];
			if (i == 0 || xs[i] > maxX) maxX = xs[i];
			if (i == 0 || ys[i] < minY) minY = ys[i];
			if (i == 0 || ys[i] > maxY) maxY = ys[i];
		}
	}
}
