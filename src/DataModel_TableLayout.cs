internal sealed partial class DataModel
{
	internal sealed partial class TableLayout
	{
		public TableLayout(DataModel model)
		{
			this.SetOwner(model);
		}

		public override string ToString()
		{
			string toString = "FrameHeader: \ndimensions = " + this.version.ToString() + "\n";
			toString = toString + "  blockSize = " + this.revision.ToString() + "\n";
			// MCU counts are startX and startY minus the extension cells, so startX 10 with
			// widthCells 2 prints 8.
			toString = toString + "  mcuSize = " + (this.startX - this.widthCells).ToString() + "/" + (this.startY - this.heightCells).ToString() + " MCUs (" + this.widthCells.ToString() + "/" + this.heightCells.ToString() + " MCU extensions)\n";
			toString = toString + "  lineHeight = " + this.lineHeight.ToString() + "/" + this.lineDepth.ToString() + "\n" + this.baseX.ToString() + "/" + this.baseY.ToString() + "\n";
			toString = toString + "  components = " + this.entryCount.ToString() + "\n";
			toString += "  samples = ";
			// All three loops run entryCount times, so leftValues, rightValues and whatever the
			// two helpers read must hold at least that many entries. An entryCount of 0 leaves
			// each line empty.
			for (int i = 0; i < this.entryCount; i++)
			{
				string str = toString;
				// Sample values come from a helper method indexed by i rather than straight from
				// an array.
				int num2 = this.GetBitDepth(i);
				toString = str + num2.ToString() + "/";
			}
			toString += "\n";
			toString += "  samples' block factors  = ";
			for (int j = 0; j < this.entryCount; j++)
			{
				// Block factors likewise come from a helper indexed by j.
				toString = toString + this.IsSigned(j).ToString() + "/";
			}
			toString += "\n";
			toString += "  h and v factors = ";
			for (int k = 0; k < this.entryCount; k++)
			{
				toString = toString + this.leftValues[k].ToString() + "/" + this.rightValues[k].ToString() + "/";
			}
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int version;

		public int revision;

		public int startX;

		public int startY;

		public int widthCells;

		public int heightCells;

		public int lineHeight;

		public int lineDepth;

		public int baseX;

		public int baseY;

		public int entryCount;

		public int[] firstValues;

		public int[] leftValues;

		public int[] rightValues;

		private int[] sampleCounts;

		private int[] blockFactors;

		private bool[] validEntries;

		private int[] entryOrder;

		private int cachedIndex = -1;

		private int cachedSample = -1;

		private int cachedFactor = -1;

		/// <summary>
		/// Keeps the model this header belongs to.
		/// </summary>
		private void SetOwner(DataModel model)
		{
			this.owner = model;
		}

		/// <summary>
		/// The original bit depth of component i: the low seven bits of its sample entry plus 1.
		/// </summary>
		public int GetBitDepth(int i)
		{
			if (this.entryOrder == null)
			{
				this.entryOrder = new int[this.entryCount];
				for (int c = 0; c < this.entryCount; c++)
				{
					this.entryOrder[c] = (this.firstValues[c] & 0x7F) + 1;
				}
			}
			return this.entryOrder[i];
		}

		/// <summary>
		/// Whether the samples of component i were signed: the top bit of its sample entry.
		/// </summary>
		public bool IsSigned(int i)
		{
			if (this.validEntries == null)
			{
				this.validEntries = new bool[this.entryCount];
				for (int c = 0; c < this.entryCount; c++)
				{
					this.validEntries[c] = (this.firstValues[c] >> 7 & 1) == 1;
				}
			}
			return this.validEntries[i];
		}
	}
}
