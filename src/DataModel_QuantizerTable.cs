internal sealed partial class DataModel
{
	internal sealed partial class QuantizerTable
	{
		public QuantizerTable(DataModel model)
		{
			// The constructor only passes the owning model to SetOwner.
			this.SetOwner(model);
		}

		public override string ToString()
		{
			string toString = "PngInfo:\ndimensions = " + this.version.ToString() + "\n";
			toString += "  interlace:     ";
			// A zero flags value prints "no"; otherwise bits 1, 2 and 4 each add one word.
			if (this.flags == 0)
			{
				toString += "no";
			}
			else
			{
				if ((this.flags & 1) != 0)
				{
					toString += "png-stream ";
				}
				if ((this.flags & 2) != 0)
				{
					toString += "png~supports-native-interlace ";
				}
				if ((this.flags & 4) != 0)
				{
					toString += "png-hasnot-native-interlace ";
				}
				// Bits 8 and 16 are each reduced to 0 or 1 and printed together only when either
				// is set. flags 24 appends "custom parameters (0,1;0,1".
				int num = ((this.flags & 8) != 0) ? 1 : 0;
				int num2 = ((this.flags & 16) != 0) ? 1 : 0;
				if (num != 0 || num2 != 0)
				{
					toString += "custom parameters ";
					toString = toString + "(0," + num.ToString() + ";0," + num2.ToString();
				}
			}
			toString += "\n";
			toString += "  transform:     ";
			// Each set bit of extraFlags adds its word, so 9 prints "expand-indexed do-gamma ".
			if (this.extraFlags == 0)
			{
				toString += "no";
			}
			else
			{
				if ((this.extraFlags & 1) != 0)
				{
					toString += "expand-indexed ";
				}
				if ((this.extraFlags & 2) != 0)
				{
					toString += "expand-gray ";
				}
				if ((this.extraFlags & 4) != 0)
				{
					toString += "expand-transparency ";
				}
				if ((this.extraFlags & 8) != 0)
				{
					toString += "do-gamma ";
				}
				if ((this.extraFlags & 16) != 0)
				{
					toString += "gray-to-rgb ";
				}
				if ((this.extraFlags & 32) != 0)
				{
					toString += "lower-to-eight-bits ";
				}
			}
			toString += "\n";
			toString = toString + "  bitDepth = " + this.count.ToString() + "\n";
			// Modes 0 to 4 name a type; any other mode adds no type text, but size is still
			// printed.
			switch (this.mode)
			{
			case 0:
				toString += "  type = gray ";
				break;
			case 1:
				toString += "  type = index ";
				break;
			case 2:
				toString += "  type = rgb ";
				break;
			case 3:
				toString += "  type = rgba ";
				break;
			case 4:
				toString += "  type = graya ";
				break;
			}
			toString = toString + "" + this.size.ToString() + "\n";
			// Both shifts print as 1 << (shift + 2), so shiftA 2 gives 16.
			toString = toString + "  offsetReference = " + (1 << (this.shiftA + 2)).ToString() + "/" + (1 << (this.shiftB + 2)).ToString() + "\n";
			// status must hold at least one element; only 0 and 1 print a huffman type.
			switch (this.status[0])
			{
			case 0:
				toString += "  huffman type = baseline";
				break;
			case 1:
				toString += "  huffman type = progressive";
				break;
			}
			// Prints True only when enabled is exactly 1, so 2 prints False.
			toString = toString + "  bgk = " + (this.enabled == 1).ToString() + "\n";
			if (this.indices != null)
			{
				toString += "  segments (huffman value, coefficent bits) = ";
				for (int i = 0; i < this.indices.Length; i++)
				{
					// Each entry prints its low nibble and high nibble as powers of two separated
					// by "/", so 0x21 gives "2/4 ".
					toString = toString + (1 << (this.indices[i] & 15)).ToString() + "/" + (1 << ((this.indices[i] & 240) >> 4)).ToString() + " ";
				}
			}
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int version;

		public int flags;

		public int mode;

		public int size;

		public int enabled;

		public int count;

		public int shiftA;

		public int shiftB;

		public int extraFlags;

		public int[] indices;

		public int[] status = new int[1];

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void SetOwner(DataModel model)
		{
			this.owner = model;
		}
	}
}
