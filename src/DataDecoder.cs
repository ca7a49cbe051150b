/*
 * Decodes image data from a BitStream. It registers markerTable in the given map under 'H' and
 * records the stream's starting value as expectedLength. It then checks for a required leading
 * value and passes each following value to ReadMarkerSegment until state has bit 64 set, and finally calls EndMainHeader.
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
      map.CheckOptions('H', NestedStringMap.GetOptionNames(markerTable));
      expectedLength = stream.GetPosition();
      if (stream.ReadInt16() != -177)
      {
         // Construction fails unless the first value read equals -177.
         throw new System.ArgumentException(StringLookup.sfz(-1029618962));
      }

      // state is reset first so that no earlier value can end the loop before ReadMarkerSegment has run.
      state = 0;
      do
      {
         this.ReadMarkerSegment(stream.ReadInt16(), stream);
      }
      while ((state & 64) == 0);

      // Calls the one-argument overload with the current value minus 2 before EndMainHeader runs, so 100
      // becomes 98.
      stream.Seek(stream.GetPosition() - 2);
      EndMainHeader();
   }

   /// <summary>The image and tile geometry of the SIZ segment, and the number of components.</summary>
   private int imageRight, imageBottom, imageLeft, imageTop, tileWidth, tileHeight, tileLeft, tileTop, components;

   /// <summary>
   /// Reads one marker segment of the main header. The first tile-part marker (SOT, 0xFF90) ends
   /// the main header (state bit 64); any other segment is read from its length: SIZ (0xFF51)
   /// gives the image and tile geometry and the component count, COD (0xFF52) and QCD (0xFF5C) are
   /// noted as found, and the rest is skipped.
   /// </summary>
   private void ReadMarkerSegment(short marker, BitStream stream)
   {
      previousMarker = currentMarker;
      currentMarker = marker;
      if (marker == -112)
      {
         state |= 64;
         return;
      }
      int start = stream.GetPosition();
      int length = (ushort)stream.ReadInt16();
      switch (marker)
      {
         case -175:
            stream.ReadInt16();
            imageRight = ReadInt(stream);
            imageBottom = ReadInt(stream);
            imageLeft = ReadInt(stream);
            imageTop = ReadInt(stream);
            tileWidth = ReadInt(stream);
            tileHeight = ReadInt(stream);
            tileLeft = ReadInt(stream);
            tileTop = ReadInt(stream);
            components = (ushort)stream.ReadInt16();
            state |= 1;
            break;
         case -174:
            state |= 2;
            break;
         case -164:
            state |= 4;
            break;
      }
      scanCount++;
      stream.Seek(start + length);
   }

   private static int ReadInt(BitStream stream)
   {
      int high = (ushort)stream.ReadInt16();
      return high << 16 | (ushort)stream.ReadInt16();
   }

   /// <summary>
   /// Ends the main header: SIZ, COD and QCD must all have been read (a code stream without them
   /// is invalid), and the tile grid follows from the image and tile geometry.
   /// </summary>
   private void EndMainHeader()
   {
      if ((state & 7) != 7 || tileWidth <= 0 || tileHeight <= 0)
      {
         throw new InvalidDataException();
      }
      columnCount = (imageRight - tileLeft + tileWidth - 1) / tileWidth;
      rowCount = (imageBottom - tileTop + tileHeight - 1) / tileHeight;
      isFinal = true;
   }

   /// <summary>The number of image components.</summary>
   internal int GetComponentCount() => components;

   /// <summary>The image width.</summary>
   internal int GetWidth() => imageRight - imageLeft;

   /// <summary>The image height.</summary>
   internal int GetHeight() => imageBottom - imageTop;

   /// <summary>The horizontal offset of the image on the reference grid.</summary>
   internal int GetImageOffsetX() => imageLeft;

   /// <summary>The vertical offset of the image on the reference grid.</summary>
   internal int GetImageOffsetY() => imageTop;

   /// <summary>The tile width.</summary>
   internal int GetTileWidth() => tileWidth;

   /// <summary>The tile height.</summary>
   internal int GetTileHeight() => tileHeight;

   /// <summary>
   /// The origin of the tile grid (x as row, y as column), written into the given coordinate, or
   /// into a new one when it is null.
   /// </summary>
   internal Coordinate GetTileOrigin(Coordinate origin)
   {
      Coordinate result = origin ?? new Coordinate();
      result.row = tileLeft;
      result.column = tileTop;
      return result;
   }

   public override string ToString() => description;
}
