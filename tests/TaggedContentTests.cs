/*
 * Tests of the marked content that tagged-PDF page elements write into a content stream: a tagged
 * sequence gets its own MCID and escaped properties and is closed in the stream it was opened in;
 * hidden content is an artifact; untagged content and untagged documents write nothing.
 */
using System.IO;
using System.Text;
using Xunit;

public class TaggedContentTests
{
	private sealed class Canvas : IPdfCanvas
	{
		public AssetIndex GetSize() { return default(AssetIndex); }
	}

	private static string Text(MemoryStream s) { return Encoding.GetEncoding(28591).GetString(s.ToArray()); }

	[Fact]
	public void TaggedContentIsWrappedWithMcidAndClosedInItsStream()
	{
		MemoryStream stream = new MemoryStream();
		PdfShape shape = new PdfShape(stream, true);
		Canvas canvas = new Canvas();
		ContentTagInfo th = new ContentTagInfo { structureType = StructureUtils.GetStructureTypeName(TagName.TableHeader), alternateText = "Total (net)", language = "en" };
		Assert.True(MarkedContentHelper.BeginMarking(th, canvas, shape));
		Assert.True(MarkedContentHelper.BeginMarking(new ContentTagInfo { structureType = "Span" }, canvas, shape));
		MarkedContentHelper.EndMarking(canvas, true);
		MarkedContentHelper.EndMarking(canvas, true);
		MarkedContentHelper.EndMarking(canvas, true);
		Assert.Equal("/TH <</MCID 0/Alt (Total \\(net\\))/Lang (en)>> BDC\n/Span <</MCID 1>> BDC\nEMC\nEMC\n", Text(stream));
	}

	[Fact]
	public void HiddenIsArtifactAndUntaggedIsNotMarked()
	{
		MemoryStream stream = new MemoryStream();
		Canvas canvas = new Canvas();
		Assert.False(MarkedContentHelper.BeginMarking(new ContentTagInfo(), canvas, new PdfShape(stream, true)));
		Assert.False(MarkedContentHelper.BeginMarking(new ContentTagInfo { structureType = "P" }, canvas, new PdfShape(stream, false)));
		Assert.True(MarkedContentHelper.BeginMarking(new ContentTagInfo { structureType = "P", isArtifact = true }, canvas, new PdfShape(stream, true)));
		Assert.Equal("/Artifact BMC\n", Text(stream));
	}
}
