/*
 * A list of xf items that keeps the gz it was created for.
 */
using System.Collections.Generic;
internal sealed class ItemList : List<xf>
{
    private gz owner;

    internal ItemList(gz source)
    {
        owner = source;
    }
}
