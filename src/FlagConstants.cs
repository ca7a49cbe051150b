/// <summary>
/// Fixed integer settings held as static readonly fields and filled once by the static constructor:
/// single-bit flags from 1 to 32, two sizes, a mode value, a version value and grid dimensions.
/// </summary>
internal struct FlagConstants
{
   public static readonly int flagOne;
   public static readonly int flagTwo;
   public static readonly int flagFour;
   public static readonly int flagEight;
   public static readonly int flagSixteen;
   public static readonly int flagThirtyTwo;
   public static readonly int modeFour;
   public static readonly int sizeLarge;
   public static readonly int sizeHuge;
   public static readonly int versionMajor;
   public static readonly int gridColumns;
   public static readonly int gridRows;
   public static readonly int gridOffset;
   public static readonly int gridCapacity;

   static FlagConstants()
   {
      FlagConstants.flagOne = 1;
      FlagConstants.flagTwo = 2;
      FlagConstants.flagFour = 4;
      FlagConstants.flagEight = 8;
      FlagConstants.flagSixteen = 16;
      FlagConstants.flagThirtyTwo = 32;
      // modeFour and versionMajor hold the same value as flagFour but are separate fields.
      FlagConstants.modeFour = 4;
      FlagConstants.sizeLarge = 1024;
      FlagConstants.sizeHuge = 4096;
      FlagConstants.versionMajor = 4;
      FlagConstants.gridColumns = 3;
      FlagConstants.gridRows = 4;
      FlagConstants.gridOffset = 2;
      // This must come after the grid values it reads are assigned, or it would read zeros. Here 3
      // columns times 4 rows minus the offset of 2 gives 10.
      FlagConstants.gridCapacity = FlagConstants.gridColumns * FlagConstants.gridRows - FlagConstants.gridOffset;
   }
}
