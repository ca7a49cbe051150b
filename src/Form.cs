/*
 * Holds parts of form-field and annotation classes from a PDF model. Constructors read a field's
 * kids or an annotation's dictionary into private fields. Properties read lazily. Setters write
 * the new value back into the object's dictionary through aoak and then report the change with ymq
 * or ooi and a key. The largest piece, MarkupAnnotation.Bounds, flips a rectangle's vertical axis
 * against the page, shifting by a page box origin when the page dictionary has one. Smaller types
 * hold option sets for choice and list widgets, border defaults, a static font cache, and simple
 * collections with their enumerators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class TileBuffer : ReadableSourceBase
{
	private int position;

	private RenderContext2 renderContext;

	private int columnCount;

	private StatusRecord[] records;

	private int[] counts;

	private Dictionary<int, bool[]> masks = new Dictionary<int, bool[]>();

	#region PreBuild

	internal TileBuffer(RenderContext2 context, RenderTargetSet targets) : base(context, targets)
	{
		renderContext = context;
		// Both arrays take the same length from the container, so records and counts are indexed
		// together. The context must be a Container2, or the cast throws.
		int size = ((Container2)context).__ne67198d7150641994fc77e1e();
		records = new StatusRecord[size];
		counts = new int[size];
	}
	#endregion
}

