/*
 * Text measuring state. A static font metrics table is filled once by InitializeEntries and shared
 * by all instances. Each instance has its own resolver, pending and completed queues, glyph cache,
 * bounds, origin and extent.
 */
using System.Collections.Generic;

internal sealed partial class TextMetrics2
{
   /// <summary>
   /// Created before InitializeEntries runs, so that it exists when the entries are added.
   /// </summary>
   private static readonly Dictionary<FontKey, FontMetricsEntry> entries;
   private readonly IObjectResolver resolver;
   private OrderedQueue pendingQueue;
   private OrderedQueue completedQueue;
   private GlyphCache glyphCache;
   private static FontKey defaultKey;
   private TextBounds bounds;
   private Vector2D2 origin;
   private Vector2D2 extent;
   private int? lineCount;
   private int index;
   private static MetricsProvider provider;

   static TextMetrics2()
   {
      TextMetrics2.entries = new Dictionary<FontKey, FontMetricsEntry>();
      TextMetrics2.InitializeEntries();
   }

   public TextMetrics2(IObjectResolver resolver)
   {
      this.resolver = resolver;
   }
}
