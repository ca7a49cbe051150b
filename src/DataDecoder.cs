/*
 * Decodes image data from a BitStream. It registers markerTable in the given map under 'H' and
 * records the stream's starting value as expectedLength. It then checks for a required leading
 * value and passes each following value to mld until state has bit 64 set, and finally calls akts.
 */
using System.Collections.Generic;
using System.IO;
using System;

internal sealed partial class DataDecoder
{
   private static readonly string[][] markerTable;

   private string description = string.Empty;

   private DataModel model;

   private int offset = 0;

   public int[] codeLengths;

   private int state = 0;

   private int rowCount = 0;

   private int columnCount = 0;

   private int currentMarker;

   private int previousMarker;

   private int scanCount = 0;

   private int[][] quantTables = null;

   private Dictionary<object, object> huffmanTables = null;

   private int componentIndex = 0;

   private int startIndex = -1;

   private int endIndex = -1;

   private RenderTargetSet targets = null;

   internal bool isFinal = false;

   public int expectedLength = 0;

   private List<object> segments = null;

   private byte[][] rawBlocks = null;

   private byte[][][][] blockData = null;

   private MemoryStream[] componentStreams = null;

   internal DataDecoder(BitStream stream, NestedStringMap map, DataModel dataModel)
   {
      model = dataModel;
      map.__n775ec131a3cf0dfc3f629baa('H', NestedStringMap.plu(markerTable));
      expectedLength = stream.__n4febe1766904655d12fb5d40();
      if (stream.__n0c4e0b51c30b346054ac24fa() != -177)
      {
         // Construction fails unless the first value read equals -177.
         throw new System.ArgumentException(StringLookup.sfz(-1029618962));
      }

      // state is reset first so that no earlier value can end the loop before mld has run.
      state = 0;
      do
      {
         this.mld(stream.__n0c4e0b51c30b346054ac24fa(), stream);
      }
      while ((state & 64) == 0);

      // Calls the one-argument overload with the current value minus 2 before akts runs, so 100
      // becomes 98.
      stream.__n4febe1766904655d12fb5d40(stream.__n4febe1766904655d12fb5d40() - 2);
      akts();
   }

   public override string ToString() => description;
}
