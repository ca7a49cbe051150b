internal sealed partial class DataModel
{
	internal sealed partial class ColorProfileInfo
	{
		public ColorProfileInfo(DataModel model)
		{
			// The constructor only passes the owning model to fee.
			this.fee(model);
		}

		public override string ToString()
		{
			string toString = "ColorProfile: " + this.length.ToString() + "\n";
			// keys drives the loop, so values must be at least as long. Each line reads
			// "(index,key/value", e.g. "(0,5/7".
			for (int i = 0; i < this.keys.Length; i++)
			{
				toString = string.Concat(new string[]
				{
					toString,
					"(",
					i.ToString(),
					",",
					this.keys[i].ToString(),
					"/",
					this.values[i].ToString(),
					"\n"
				});
			}
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int length;

		public int[] keys;

		public int[] values;

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void fee(DataModel model)
		{
			this.owner = model;
		}
	}
}
