/*
 * Integer code table whose dictionary starts empty and whose construction runs zls before
 * returning.
 */
using System.Collections.Generic;

internal sealed partial class CodeTable
{
    private Dictionary<int, int> map = new Dictionary<int, int>();

    private int[] codes;

    private byte[] bytes;

    internal CodeTable()
    {
        zls();
    }
}
