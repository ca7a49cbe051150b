/*
 * Display-named object that holds a string. Null is rejected with ArgumentNullException, while an
 * empty string is accepted.
 */
#pragma warning disable CS1591

internal sealed class TextValue : DisplayNamedObject
{
    private string text;
    internal TextValue(string value)
    {
        if (value == null)
        {
            throw new System.ArgumentNullException(StringLookup.Get(-1029558317));
        }
        text = value;
    }
    /// <summary>
    /// The universal string type the text was read as (UTF8String unless read otherwise).
    /// </summary>
    private int tag = (int)ValueKind.Utf8String;

    /// <summary>
    /// Reads the contents of a string element with the given universal tag: BMPString (30) is
    /// UTF-16 big-endian, UniversalString (28) UTF-32 big-endian, the others UTF-8 (a superset of
    /// the ASCII types).
    /// </summary>
    internal TextValue(int tag, byte[] contents)
    {
        this.tag = tag;
        text = GetEncoding(tag).GetString(contents);
    }

    private static System.Text.Encoding GetEncoding(int tag)
    {
        if (tag == 30)
        {
            return System.Text.Encoding.BigEndianUnicode;
        }
        return tag == 28 ? new System.Text.UTF32Encoding(true, false) : System.Text.Encoding.UTF8;
    }

    public override string GetDisplayText()
    {
        return text;
    }

    internal override void WriteTo(Asn1Writer output)
    {
        WriteElement(output, 0, tag, GetEncoding(tag).GetBytes(text));
    }

    protected override bool IsEqualTo(Asn1ValueBase other)
    {
        return text == ((TextValue)other).text;
    }

    public override int GetKind()
    {
        return tag;
    }
}
