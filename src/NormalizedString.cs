/*
 * Holds text whose whitespace is normalized on construction and gives it value equality. Equals,
 * GetHashCode and both operator pairs all compare GetText, so instances with the same text count
 * as equal.
 */
using System;

internal sealed partial class NormalizedString : NodeValue
{
    private RegistrationState state;
    private bool isNormalized;
    private int position;
    private string value = string.Empty;
    private int index = -1;
    public NormalizedString()
    {
    }
    public NormalizedString(string text)
    {
        if (text == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029567133));
        }
        // Normalize runs only when the text has a space, tab, newline or carriage return. Text
        // without any of them is stored exactly as given.
        if (text.IndexOfAny(whitespace) != -1)
        {
            value = Normalize(text);
            return;
        }
        value = text;
    }
    public static string DefaultText = StringLookup.Get(-1029567124);
    private static readonly char[] whitespace = new char[]
    {
        ' ',
        '\t',
        '\n',
        '\r'
    };
    /// <summary>
    /// The explicit cast checks for null itself and then uses the normal constructor rules.
    /// </summary>
    public static explicit operator NormalizedString(string text)
    {
        if (text == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029567306));
        }
        return new NormalizedString(text);
    }
    public override string ToString()
    {
        // Output is a looked-up prefix followed by the formatted text.
        return StringLookup.Get(-1029361996) + Format(this.GetText());
    }
    public override bool Equals(object obj)
    {
        NormalizedString other = obj as NormalizedString;
        // Uses the object overload of ==, which rejects null and non-NormalizedString values
        // before comparing text.
        if (!(other == (object)null))
        {
            return other.GetText() == this.GetText();
        }
        return false;
    }
    public override int GetHashCode()
    {
        // Hashes the same text that Equals compares, so equal instances give equal hash codes.
        return this.GetText().GetHashCode();
    }
    public static bool operator ==(NormalizedString left, object right)
    {
        bool result;
        object leftObject = left;
        // Reference equality is checked first, so two nulls or the same instance are equal without
        // reading text.
        if (leftObject == right)
        {
            result = true;
        }
        else if (leftObject == null || right == null)
        {
            result = false;
        }
        else
        {
            NormalizedString other = right as NormalizedString;
            // A right operand of another type gives false rather than an exception.
            if (other == null)
            {
                result = false;
            }
            else
            {
                result = left.GetText() == other.GetText();
            }
        }
        return result;
    }
    public static bool operator !=(NormalizedString left, object right)
    {
        return !(left == right);
    }
    public static bool operator ==(NormalizedString left, NormalizedString right)
    {
        bool result = false;
        if ((object)left == right)
        {
            result = true;
        }
        else if ((object)left == null || (object)right == null)
        {
            result = false;
        }
        else
        {
            result = left.GetText() == right.GetText();
        }
        return result;
    }
    public static bool operator !=(NormalizedString left, NormalizedString right)
    {
        return !(left == right);
    }

    /// <summary>
    /// The name's text (without the leading slash and unescaped).
    /// </summary>
    internal string GetName()
    {
        return value;
    }

    internal string GetText()
    {
        return value;
    }

    internal string GetString()
    {
        return value;
    }

    /// <summary>
    /// Turns tabs, line feeds and carriage returns into spaces.
    /// </summary>
    private static string Normalize(string text)
    {
        return text.Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' ');
    }

    /// <summary>
    /// The text in PDF name syntax: every byte of its UTF-8 form outside '!'..'~', and every '#'
    /// or delimiter, is written as '#' and two hex digits ("A B" gives "A#20B").
    /// </summary>
    internal static string Escape(string text)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder(text.Length);
        foreach (byte b in System.Text.Encoding.UTF8.GetBytes(text))
        {
            if (b < 0x21 || b > 0x7E || "#()<>[]{}/%".IndexOf((char)b) >= 0)
            {
                result.Append('#').Append(b.ToString("X2"));
            }
            else
            {
                result.Append((char)b);
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Escapes the text for output as Escape does, but keeps a '#' that already starts a two-digit
    /// hex escape, so a name made with Escape is written unchanged.
    /// </summary>
    private static string Format(string text)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder(text.Length);
        int start = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '#' && i + 2 < text.Length && IsHex(text[i + 1]) && IsHex(text[i + 2]))
            {
                result.Append(Escape(text.Substring(start, i - start))).Append(text, i, 3);
                i += 2;
                start = i + 1;
            }
        }
        return result.Append(Escape(text.Substring(start))).ToString();
    }

    private static bool IsHex(char c)
    {
        return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f');
    }
}
