/*
 * Holds a current linked text, a stack and a list of linked texts, and a memory buffer; only the
 * stack and list are created up front.
 */
using System.Collections.Generic;

internal sealed class ContentStack
{
    #region Private Fields
    private LinkedText current;
    private readonly Stack<LinkedText> stack = new Stack<LinkedText>();
    private readonly List<LinkedText> items = new List<LinkedText>();
    private System.IO.MemoryStream buffer;
    #endregion
}
