/*
 * Caches editable paths per glyph id within integer-keyed groups and per layout, with a private
 * object to lock on.
 */
using System.Collections.Generic;

internal sealed class ResourceCache
{
   private Dictionary<int, Dictionary<ushort, EditablePath>> glyphPaths = new Dictionary<int, Dictionary<ushort, EditablePath>>();
   private Dictionary<Layout, EditablePath> layoutPaths = new Dictionary<Layout, EditablePath>();
   private readonly object syncRoot = new object();
}
