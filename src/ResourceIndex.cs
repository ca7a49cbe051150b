/*
 * Maps LookupKey values to HuffmanNode entries in a dictionary that the constructor creates empty.
 */
using System.Collections.Generic;

internal sealed class ResourceIndex
{
   private readonly Dictionary<LookupKey, HuffmanNode> entries = null;

   public ResourceIndex()
   {
      entries = new Dictionary<LookupKey, HuffmanNode>();
   }
}
