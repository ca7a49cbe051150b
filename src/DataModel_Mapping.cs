internal sealed partial class DataModel
{
	internal sealed partial class Mapping
	{
		public Mapping(DataModel model)
		{
			this.fen(model);
		}

		public override string ToString()
		{
			string toString = "HuffmanInfo: " + this.count.ToString() + "\n";
			toString += StringLookup.sfz(-1029606908);
			// codes sets the count, so lengths, offsets, bits, extra and kinds must each be at
			// least as long.
			for (int i = 0; i < this.codes.Length; i++)
			{
				toString = toString + "  <" + i.ToString() + "> = h(" + this.codes[i].ToString() + ", " + this.lengths[i].ToString() + ", " + this.offsets[i].ToString() + "), v(" + this.bits[i].ToString() + ", " + this.extra[i].ToString();
				// Kinds 0 to 3 append their message and continue. Kind 4 breaks out of the switch
				// to reach the message below it. Any other kind adds nothing.
				switch (this.kinds[i])
				{
				default:
					continue;
				case 0:
					toString += " unended end mark";
					continue;
				case 1:
					toString += " unrecognized block type";
					continue;
				case 2:
					toString += " unexpected end of block";
					continue;
				case 3:
					toString += " scan overflow on marker";
					continue;
				case 4:
					break;
				}
				toString += " process didnt end on marker";
			}
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int count;

		public int[] codes;

		public int[] lengths;

		public int[] offsets;

		public int[] bits;

		public int[] extra;

		public int[] kinds;

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void fen(DataModel model)
		{
			this.owner = model;
		}
	}
}
