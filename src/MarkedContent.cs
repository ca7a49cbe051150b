/*
 * One marked-content sequence of a tagged PDF content stream: its tag (a structure type name, or
 * Artifact for hidden content), its marked-content identifier and the properties written with it
 * (/MCID, /Alt, /Lang). Begin writes the BDC (or BMC) operator that opens it; the sequence is
 * closed by an EMC.
 */
using System.Text;

internal sealed class MarkedContent
{
	internal readonly string Tag;

	/// <summary>
	/// The marked-content identifier, or -1 for an artifact (which is not part of the structure).
	/// </summary>
	internal readonly int Mcid;

	internal readonly ContentTagInfo Attributes;

	internal MarkedContent(string tag, int mcid, ContentTagInfo attributes)
	{
		Tag = tag;
		Mcid = mcid;
		Attributes = attributes;
	}

	/// <summary>
	/// The property list of the sequence, for example &lt;&lt;/MCID 3/Alt (Total)/Lang (en)&gt;&gt;; null for an
	/// artifact.
	/// </summary>
	internal string GetProperties()
	{
		if (Mcid < 0)
		{
			return null;
		}
		StringBuilder sb = new StringBuilder("<</MCID ").Append(Mcid);
		if (!string.IsNullOrEmpty(Attributes.alternateText))
		{
			sb.Append("/Alt ").Append(ToLiteral(Attributes.alternateText));
		}
		if (!string.IsNullOrEmpty(Attributes.language))
		{
			sb.Append("/Lang ").Append(ToLiteral(Attributes.language));
		}
		return sb.Append(">>").ToString();
	}

	/// <summary>
	/// Writes the operator that opens the sequence: /Tag &lt;&lt;...&gt;&gt; BDC, or /Artifact BMC.
	/// </summary>
	internal void Begin(PdfShape rt)
	{
		string properties = GetProperties();
		rt.Write(properties == null ? "/" + Tag + " BMC" : "/" + Tag + " " + properties + " BDC");
	}

	/// <summary>
	/// A PDF literal string: backslash, parentheses and line breaks escaped; text outside Latin-1
	/// is written as a UTF-16BE string with its byte order mark.
	/// </summary>
	private static string ToLiteral(string text)
	{
		bool latin = true;
		foreach (char ch in text)
		{
			latin &= ch < 256;
		}
		string raw = text;
		if (!latin)
		{
			StringBuilder utf16 = new StringBuilder("\u00fe\u00ff");
			foreach (byte b in Encoding.BigEndianUnicode.GetBytes(text))
			{
				utf16.Append((char)b);
			}
			raw = utf16.ToString();
		}
		StringBuilder sb = new StringBuilder("(");
		foreach (char ch in raw)
		{
			switch (ch)
			{
				case '\\': sb.Append("\\\\"); break;
				case '(': sb.Append("\\("); break;
				case ')': sb.Append("\\)"); break;
				case '\r': sb.Append("\\r"); break;
				case '\n': sb.Append("\\n"); break;
				default: sb.Append(ch); break;
			}
		}
		return sb.Append(')').ToString();
	}
}
