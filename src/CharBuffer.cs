/*
 * Fixed character array made either from a copy of a string or as a NUL-filled buffer of a given
 * capacity. ToString returns every character, including unused NULs.
 */
#pragma warning disable CS1591


internal sealed class CharBuffer
{
    private readonly char[] chars;
    public CharBuffer(string str)
    {
        chars = str.ToCharArray();
    }
    public CharBuffer(int capacity)
    {
        chars = new char[capacity];
    }
    public override string ToString()
    {
        CharBuffer buffer = this;
        return new string(buffer.chars);
    }
}
