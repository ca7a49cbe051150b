/*
 * Owns a list of object groups and a list of fonts, both created empty at construction so neither
 * is null.
 */
using System.Collections.Generic;

internal sealed class DocumentBuffers
{
    private readonly List<List<object>> groups;
    private readonly List<FontBase> fonts;

    public DocumentBuffers()
    {
        groups = new List<List<object>>();
        fonts = new List<FontBase>();
    }
}
