/*
 * The content stream that a page or template is being drawn into, as page elements see it while
 * they draw and mark their content: operators are appended to the stream as text lines, and the
 * marked-content identifiers (MCID) of the stream are handed out in order from 0. Tagged says
 * whether the document builds a tagged PDF, so that content is marked at all.
 */
using System.IO;
using System.Text;

internal sealed class PdfShape
{
	internal readonly Stream Content;

	internal readonly bool Tagged;

	private int nextMcid;

	internal PdfShape(Stream content, bool tagged)
	{
		Content = content;
		Tagged = tagged;
	}

	/// <summary>
	/// The next unused marked-content identifier of this stream.
	/// </summary>
	internal int NextMcid()
	{
		return nextMcid++;
	}

	/// <summary>
	/// Appends one line of content-stream operators (Latin-1 bytes).
	/// </summary>
	internal void Write(string operators)
	{
		byte[] bytes = Encoding.GetEncoding(28591).GetBytes(operators + "\n");
		Content.Write(bytes, 0, bytes.Length);
	}
}
