/*
 * Holds a dirty flag, a private depth of 4, and fresh empty tables for resources, names, six
 * weights and cached content.
 */
using System;
using System.Collections.Generic;

internal sealed class ConfigStore
{
    internal bool IsDirty;
    
    private int depth = 4;
    
    private Dictionary<string, byte[]> resources = new Dictionary<string, byte[]>();
    
    internal Dictionary<int, string> NameTable = new Dictionary<int, string>();
    
    internal double[] Weights = new double[6];
    
    internal ContentCache Buffer = new ContentCache();
    
}
