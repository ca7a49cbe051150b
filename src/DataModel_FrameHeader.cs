internal sealed partial class DataModel
{
	internal sealed partial class FrameHeader
	{
		public FrameHeader(DataModel model)
		{
			// The constructor only passes the owning model to SetOwner.
			this.SetOwner(model);
		}

		public override string ToString()
		{
			string toString = "Jpg2000Info:\n offset = " + this.version.ToString() + "\n  segments = \n";
			toString = toString + "         offset length id\n         " + this.sequence.ToString() + "\n";
			// Only 0 prints "stream"; any other value, negatives included, prints "other", and
			// checksum follows on the same line.
			if (this.isCompressed == 0)
			{
				toString += "stream";
			}
			else
			{
				toString += "other";
			}
			toString = toString + " " + this.checksum.ToString() + "\n";
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int version;

		public int sequence;

		public int isCompressed;

		public int checksum;

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void SetOwner(DataModel model)
		{
			this.owner = model;
		}
	}
}
