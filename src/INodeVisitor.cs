/*
 * A visitor over node data, with one Visit overload each for NodeKey, AssetIndex and NodeGroup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

internal interface INodeVisitor
{
    void Visit(NodeKey key);
    void Visit(AssetIndex assets);
    void Visit(NodeGroup group);
}
