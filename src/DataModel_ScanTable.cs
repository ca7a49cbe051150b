/*
 * Produces a readable text summary of a JPEG scan header. The constructor passes the owning model
 * to SetOwner. ToString then only reads the public fields and changes none of them. It turns the two
 * bit-flag ints into named words and turns the shift and nibble fields into powers of two.
 */
using System;

internal sealed partial class DataModel
{
	internal sealed partial class ScanTable
	{
		public ScanTable(DataModel model)
		{
			this.SetOwner(model);
		}

		public override string ToString()
		{
			string toString = "JpgInfo: \n  dimensions = " + this.width.ToString() + ":";
			toString = toString + StringLookup.sfz(-1029605812) + this.height.ToString() + "\n";
			toString += "  jfif:      ";
			// A zero value prints "no"; otherwise each set bit adds its own word, so scanFlags 3
			// gives "jfif jfif extension ".
			if (this.scanFlags == 0)
			{
				toString += "no";
			}
			else
			{
				if ((this.scanFlags & 1) != 0)
				{
					toString += "jfif ";
				}
				if ((this.scanFlags & 2) != 0)
				{
					toString += "jfif extension ";
				}
				if ((this.scanFlags & 4) != 0)
				{
					toString += "n ";
				}
			}
			toString += "\n";
			toString += "  adobe:     ";
			if (this.blockFlags == 0)
			{
				toString += "no";
			}
			else
			{
				if ((this.blockFlags & 1) != 0)
				{
					toString += "DCT-Encode-Version ";
				}
				if ((this.blockFlags & 2) != 0)
				{
					toString += "APP14-Flags-0 ";
				}
				if ((this.blockFlags & 4) != 0)
				{
					toString += "APP14-Flags-1 ";
				}
				if ((this.blockFlags & 8) != 0)
				{
					toString += "ColorTransform ";
				}
				if ((this.blockFlags & 16) != 0)
				{
					toString += "YCCK ";
				}
				if ((this.blockFlags & 32) != 0)
				{
					toString += "CMYK ";
				}
			}
			toString += "\n";
			toString = toString + "  restartInterval = " + this.depth.ToString() + "\n";
			// Each shift is printed as 1 << (shift + 2), so a shift of 0 prints 4 and a shift of 1
			// prints 8.
			toString = toString + "  bitDepth = " + (1 << (this.widthShift + 2)).ToString() + "/" + (1 << (this.heightShift + 2)).ToString() + "\n";
			// stateCode must hold at least one element; values other than 0 and 1 add no text.
			switch (this.stateCode[0])
			{
			case 0:
				toString += "baseline";
				break;
			case 1:
				toString += "progressive";
				break;
			}
			// When offsets is null the segment line is left out entirely.
			if (this.offsets != null)
			{
				toString += "\n segments (huffman value, coefficent bits) = ";
				for (int x = 0; x < this.offsets.Length; x++)
				{
					// Each entry is split into nibbles: 0x32 gives 1 << 2 = 4 from the low nibble
					// and 1 << 3 = 8 from the high one.
					toString = toString + (1 << (this.offsets[x] & 15)).ToString() + ", " + (1 << ((this.offsets[x] & 240) >> 4)).ToString() + ") ";
				}
			}
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int width;

		public int height;

		public int scanFlags;

		public int depth;

		public int widthShift;

		public int heightShift;

		public int blockFlags;

		public int[] offsets;

		public int[] stateCode = new int[1];

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void SetOwner(DataModel model)
		{
			this.owner = model;
		}
	}
}
