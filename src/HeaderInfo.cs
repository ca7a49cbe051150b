/*
 * Holds header fields with defaults of size 14, version 1 and two empty names. The number,
 * encoding and text stay unset until assigned.
 */
using System.Text;

internal sealed class HeaderInfo : HeaderBase
{
    private uint number;
    private Encoding encoding;
    private string text;
    private ushort size = 14;
    private string name1 = string.Empty;
    private string name2 = string.Empty;
    private ushort version = 1;
}
