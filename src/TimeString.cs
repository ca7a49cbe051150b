/*
 * Holds a time value as text, built from a string, a DateTime or UTF-8 bytes.
 */
using System;
using System.Text;

internal sealed partial class TimeString : Asn1ValueBase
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
    /// <summary>
    /// Reads the GeneralizedTime text: yyyyMMddHHmm, optional seconds and fraction, then 'Z', a
    /// +hhmm/-hhmm offset or nothing (local time). The result is in UTC unless no zone is given.
    /// </summary>
    internal DateTime Parse()
    {
        string s = text;
        DateTimeKind kind = DateTimeKind.Local;
        TimeSpan offset = TimeSpan.Zero;
        if (s.EndsWith("Z", StringComparison.Ordinal))
        {
            s = s.Substring(0, s.Length - 1);
            kind = DateTimeKind.Utc;
        }
        else
        {
            int sign = Math.Max(s.LastIndexOf('+'), s.LastIndexOf('-'));
            if (sign > 0)
            {
                int hours = int.Parse(s.Substring(sign + 1, 2), System.Globalization.CultureInfo.InvariantCulture);
                int minutes = s.Length >= sign + 5 ? int.Parse(s.Substring(sign + 3, 2), System.Globalization.CultureInfo.InvariantCulture) : 0;
                offset = new TimeSpan(hours, minutes, 0);
                if (s[sign] == '-')
                {
                    offset = -offset;
                }
                s = s.Substring(0, sign);
                kind = DateTimeKind.Utc;
            }
        }
        double fraction = 0;
        int dot = s.IndexOfAny(new[] { '.', ',' });
        if (dot >= 0)
        {
            fraction = double.Parse("0." + s.Substring(dot + 1), System.Globalization.CultureInfo.InvariantCulture);
            s = s.Substring(0, dot);
        }
        if (s.Length != 12 && s.Length != 14 || !ulong.TryParse(s, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out _))
        {
            throw new FormatException(text);
        }
        int Part(int start) => (s[start] - '0') * 10 + s[start + 1] - '0';
        DateTime time = new DateTime(Part(0) * 100 + Part(2), Part(4), Part(6), Part(8), Part(10), s.Length == 14 ? Part(12) : 0, kind);
        time = time.AddTicks((long)(fraction * TimeSpan.TicksPerSecond));
        return kind == DateTimeKind.Utc ? time - offset : time;
    }

    internal override void WriteTo(Asn1Writer output)
    {
        WriteElement(output, 0, (int)ValueKind.GeneralizedTime, Encoding.ASCII.GetBytes(text));
    }

    protected override bool IsEqualTo(Asn1ValueBase other)
    {
        return text == ((TimeString)other).text;
    }

    public override int GetKind()
    {
        return (int)ValueKind.GeneralizedTime;
    }
}
