internal sealed partial class DataModel
{
	internal sealed partial class Segment
	{
		public Segment(DataModel model)
		{
			this.SetOwner(model);
		}

		public override string ToString()
		{
			string toString = "IccInfo: " + this.id.ToString() + "\n";
			// Only 0 and 1 are matched; every other kind, negatives included, prints the v4 text.
			// payload is never read here.
			if (this.kind == 0)
			{
				toString += "invalid profile";
			}
			else if (this.kind == 1)
			{
				toString += "icc port profile v2";
			}
			else
			{
				toString += "icc port profile v4";
			}
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int id;

		public int kind;

		public byte[] payload;

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void SetOwner(DataModel model)
		{
			this.owner = model;
		}
	}
}
