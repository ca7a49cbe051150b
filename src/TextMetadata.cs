/*
 * Metadata record holding a name, a value, an encoding and a kind that starts at 13.
 */
using System.Text;

internal sealed class TextMetadata : HeaderBase
{
    private string name;

    private string value;

    private ushort kind = 13;

    private Encoding encoding;

    public TextMetadata()
    {
    }
}
