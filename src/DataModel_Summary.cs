internal sealed partial class DataModel
{
	internal sealed partial class Summary
	{
		public Summary(DataModel model)
		{
			// The constructor only passes the owning model to fez.
			this.fez(model);
		}

		public override string ToString()
		{
			// Prints the five fields one per labelled line and ends with a blank line; nothing is
			// computed.
			return "MarkerPositions\n  SOI = " + this.id.ToString() + "\n  APP0 = " + this.size.ToString() + "\n  FOUNDATION = " + this.limit.ToString() + "\n  HUFFMAN_TABLES = " + this.minimum.ToString() + "\n  COLOR_PROFILE = " + this.maximum.ToString() + "\n\n";
		}

		private DataModel owner;

		public int id;

		public int size;

		public int limit;

		public int minimum;

		public int maximum;

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void fez(DataModel model)
		{
			this.owner = model;
		}
	}
}
