/*
 * Wraps a StringBuilder, created empty for each instance.
 */
using System.Text;

internal sealed class TextBuffer
{
    private StringBuilder builder = new StringBuilder();
    public TextBuffer()
    {
    }
}
