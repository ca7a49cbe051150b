/*
 * Maps each character of a string to a sequence of characters from a table that BuildReplacementTable fills during
 * construction, then passes both the mapped and the original text on.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class Transliterator : SettingsSource
{
    Dictionary<char, char[]> replacements;

    public Transliterator()
    {
        BuildReplacementTable();
    }

    public Transliterator(string text) : this()
    {
        StringBuilder builder = new StringBuilder();
        for (int index = 0; index < text.Length; ++index)
        {
            // Every character of the text must be a key in replacements, or the indexer throws
            // KeyNotFoundException; a key mapped to null adds nothing, so "ab" with a mapped to
            // {x, y} and b mapped to null yields "xy".
            char[] array = replacements[text[index]];
            if (array != null)
            {
                for (int length = 0; length < array.Length; ++length)
                    builder.Append(array[length]);
            }
        }

        // The mapped string goes to SetEncodedText before the original text goes to SetText.
        SetEncodedText(builder.ToString());
        SetText(text);
    }

    /// <summary>
    /// Fills the full-ASCII table: each character 0..127 maps to the one or two characters of the
    /// base set that stand for it (letters and digits to themselves, lower case to '+' and the
    /// capital, controls to '$' and a capital, punctuation to '/', '%' pairs).
    /// </summary>
    private void BuildReplacementTable()
    {
        replacements = new Dictionary<char, char[]>();
        for (int c = 0; c < 128; c++)
        {
            string s;
            if (c == 0) s = "%U";
            else if (c <= 26) s = "$" + (char)('A' + c - 1);
            else if (c <= 31) s = "%" + (char)('A' + c - 27);
            else if (c == ' ' || c == '-' || c == '.' || (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z')) s = ((char)c).ToString();
            else if (c <= '/') s = "/" + (char)('A' + c - '!');
            else if (c == ':') s = "/Z";
            else if (c <= '?') s = "%" + (char)('F' + c - ';');
            else if (c == '@') s = "%V";
            else if (c <= '_') s = "%" + (char)('K' + c - '[');
            else if (c == '`') s = "%W";
            else if (c <= 'z') s = "+" + (char)('A' + c - 'a');
            else s = "%" + (char)('P' + c - '{');
            replacements[(char)c] = s.ToCharArray();
        }
    }
}
