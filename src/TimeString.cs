/*
 * Holds a time value as text, built from a string, a DateTime or UTF-8 bytes.
 */
using System;
using System.Text;

internal sealed partial class TimeString : EncodedValue2
{
    private string text;
    internal TimeString(string value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029558298));
        }
        text = value;
        // Checks the string by parsing it at once. A FormatException becomes ArgumentException,
        // with the parser's message appended.
        try
        {
            this.Parse();
        }
        catch (FormatException ex)
        {
            throw new ArgumentException(StringLookup.Get(-1029558509) + ex.Message);
        }
    }
    internal TimeString(DateTime time)
    {
        // Formats the time with a looked-up pattern, then appends a looked-up suffix, without
        // parsing the result.
        text = time.ToString(StringLookup.Get(-1029558514)) + StringLookup.Get(-1029430283);
    }
    internal TimeString(byte[] data)
    {
        // Bytes are decoded as UTF-8 with no format check.
        text = Encoding.UTF8.GetString(data, 0, data.Length);
    }
    public override string ToString()
    {
        return text;
    }
}
