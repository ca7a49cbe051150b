/*
 * Groups the resource lookup state of one scope: resource and page resource bags, a reader and
 * renderer, a node list, and three object caches keyed by NodeValue. Dispose empties the caches
 * and drops the node list, so a scope should not be reused after it is disposed.
 */
using System;
using System.Collections.Generic;

internal sealed partial class ResourceScope : IDisposable
{
   private List<NodeValue> nodes;
   private int nodeCount;
   private PropertyBag resources;
   private PdfReader reader;
   private Dictionary<NodeValue, object> resolved;
   private PropertyBag pageResources;
   private DocumentRenderer renderer;
   private PdfDocumentBase animation;
   private Dictionary<NodeValue, object> primaryCache = new Dictionary<NodeValue, object>();
   private Dictionary<NodeValue, object> secondaryCache = new Dictionary<NodeValue, object>();
   private Dictionary<NodeValue, object> tertiaryCache = new Dictionary<NodeValue, object>();
   private PropertyBag parentResources;
   private bool isShared;

   /// <summary>
   /// The builder becomes the resource bag; every other field except the caches stays unset.
   /// </summary>
   internal ResourceScope(AnnotationBuilder builder, PdfDocumentBase animation)
   {
      this.resources = builder;
      this.animation = animation;
   }

   public void Dispose()
   {
      // GetCache may return null, so it is checked before it is cleared.
      if (this.GetCache() != null)
      {
         this.GetCache().Clear();
      }
      this.nodes = null;
      this.nodeCount = 0;
      this.primaryCache.Clear();
      this.secondaryCache.Clear();
      this.tertiaryCache.Clear();
   }

   /// <summary>
   /// The table of objects resolved in this scope, or null while none was made.
   /// </summary>
   internal Dictionary<NodeValue, object> GetCache()
   {
      return this.resolved;
   }
}
