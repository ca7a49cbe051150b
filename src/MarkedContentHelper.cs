/*
 * Marks the content that page elements draw in a tagged PDF. Content with a tag is wrapped in a
 * marked-content sequence with its own MCID (/P <</MCID 0>> BDC ... EMC); hidden content is wrapped
 * as an artifact (/Artifact BMC ... EMC); untagged content, and any content of a document that is
 * not tagged, is not marked. The sequence opened for a canvas is remembered, so that the closing
 * EMC goes to the stream the sequence was opened in.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class MarkedContentHelper
{
	private static readonly ConditionalWeakTable<IPdfCanvas, Stack<PdfShape>> open = new ConditionalWeakTable<IPdfCanvas, Stack<PdfShape>>();

	/// <summary>
	/// The sequence the attributes call for in the stream, with the next MCID of the stream; null
	/// when nothing is to be marked.
	/// </summary>
	internal static MarkedContent CreateMarker(ContentTagInfo attributes, PdfShape rt)
	{
		if (!rt.Tagged)
		{
			return null;
		}
		if (attributes.isArtifact)
		{
			return new MarkedContent("Artifact", -1, attributes);
		}
		if (attributes.structureType == null)
		{
			return null;
		}
		return new MarkedContent(attributes.structureType, rt.NextMcid(), attributes);
	}

	/// <summary>
	/// Opens the sequence for content drawn on the canvas into the stream; true when one was
	/// opened, which the matching end call needs.
	/// </summary>
	internal static bool BeginMarking(ContentTagInfo attributes, IPdfCanvas c, PdfShape rt)
	{
		MarkedContent marker = CreateMarker(attributes, rt);
		if (marker == null)
		{
			return false;
		}
		marker.Begin(rt);
		open.GetOrCreateValue(c).Push(rt);
		return true;
	}

	/// <summary>
	/// Closes the sequence last opened for the canvas (EMC) when <paramref name="marked"/> says one
	/// was opened.
	/// </summary>
	internal static void EndMarking(IPdfCanvas c, bool marked)
	{
		Stack<PdfShape> shapes;
		if (marked && open.TryGetValue(c, out shapes) && shapes.Count > 0)
		{
			shapes.Pop().Write("EMC");
		}
	}

	/// <summary>
	/// Whether content drawn with these attributes into the stream is marked, without writing
	/// anything.
	/// </summary>
	internal static bool IsMarked(ContentTagInfo attributes, IPdfCanvas c, PdfShape rt)
	{
		return rt.Tagged && (attributes.isArtifact || attributes.structureType != null);
	}

	/// <summary>
	/// Writes a marked-content point of the tag (/TH MP, or /Artifact MP for hidden content).
	/// </summary>
	internal static void WriteMarkedPoint(ContentTagInfo attributes, IPdfCanvas c, PdfShape rt)
	{
		if (IsMarked(attributes, c, rt))
		{
			rt.Write("/" + (attributes.isArtifact ? "Artifact" : attributes.structureType) + " MP");
		}
	}

	/// <summary>
	/// Gives a text run its text and the sequence it is to be written in.
	/// </summary>
	internal static void SetRunText(ContentTagInfo attributes, TextRun c, PdfShape rt, string text)
	{
		c.text = text;
		c.tag = CreateMarker(attributes, rt);
	}

	/// <summary>
	/// Appends text to a run; the run keeps its sequence, or gets one if it had none.
	/// </summary>
	internal static void AppendRunText(ContentTagInfo attributes, TextRun c, PdfShape rt, string text)
	{
		c.text += text;
		if (c.tag == null)
		{
			c.tag = CreateMarker(attributes, rt);
		}
	}
}
