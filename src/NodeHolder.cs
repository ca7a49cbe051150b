/*
 * Holds a NodeList that is never null, because the constructor rejects null with
 * ArgumentNullException.
 */
using System;

internal sealed class NodeHolder : IdentifiedValue
{
   private readonly NodeList nodes;

   public NodeHolder(NodeList nodes)
   {
      if (nodes == null)
      {
         throw new ArgumentNullException(StringLookup.Get(-1029550640));
      }
      this.nodes = nodes;
   }

   public override Asn1ValueBase Identity()
   {
      return this.nodes;
   }
}
