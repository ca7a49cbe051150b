/*
 * Maps each character of a string to a sequence of characters from a table that aols fills during
 * construction, then passes both the mapped and the original text on.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class Transliterator : SettingsSource
{
    Dictionary<char, char[]> replacements;

    public Transliterator()
    {
        aols();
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

        // The mapped string goes to zng before the original text goes to znf.
        zng(builder.ToString());
        znf(text);
    }
}
