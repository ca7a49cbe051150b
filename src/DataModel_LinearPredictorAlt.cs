internal sealed partial class DataModel
{
	internal sealed partial class LinearPredictorAlt
	{
		public LinearPredictorAlt(DataModel model)
		{
			this.SetOwner(model);
		}

		public override string ToString()
		{
			// Unlike LinearPredictor, the header prints order alone and never precision.
			string toString = "TiffInfo:\n ifd offset = " + this.order.ToString() + "\n ifds = ";
			toString += "\n         tag count type field len  data\n         ";
			// 0 selects the three-field layout; any other value selects the four-field one, and
			// only 0, 1 and 2 add a label.
			int x = this.GetQuantizationType();
			if (x == 0)
			{
				toString += "tiff ";
			}
			else if (x == 1)
			{
				toString += "big tiff ";
			}
			else if (x == 2)
			{
				toString += "big endian tiff ";
			}
			toString = toString + "" + this.GetGuardBitCount().ToString() + "\n";
			int num;
			if (x == 0)
			{
				toString += "            (ifdoffset,tagid,fieldlen)";
				// Entries in row 0 after [0][0], and column 0 of every later row, are not printed;
				// all rows must be non-null.
				for (int i = 0; i < this.coefficients.Length; i++)
				{
					for (int j = 0; j < this.coefficients[i].Length; j++)
					{
						if (i == 0 && j == 0)
						{
							// The printed field sits in bits 3 to 7, so an entry of 0x50 prints
							// 10.
							num = (this.coefficients[0][0] >> 3 & 31);
							toString = toString + "(0," + num.ToString() + "\n";
						}
						else if (i != 0 && j > 0)
						{
							num = (this.coefficients[i][j] >> 3 & 31);
							toString = string.Concat(new string[]
							{
								toString,
								"(",
								i.ToString(),
								",",
								j.ToString(),
								",",
								num.ToString(),
								"\n"
							});
						}
					}
				}
			}
			else
			{
				toString += "            (ifdoffset,tagid,fieldlen,value)";
				for (int k = 0; k < this.coefficients.Length; k++)
				{
					for (int l = 0; l < this.coefficients[k].Length; l++)
					{
						if (k == 0 && l == 0)
						{
							num = (this.coefficients[0][0] >> 11 & 31);
							// The exponent comes from bits 11 to 15 and the fraction from bits 0
							// to 10, giving (1 + fraction/2048) / 2^exponent. For example,
							// exponent 2 with fraction 512 prints 0.3125, and exponent 0 with
							// fraction 0 prints 1.
							double num3 = (-1f - (this.coefficients[0][0] & 2047) / 2048f) / (-1 << num);
							toString = toString + "(0," + num.ToString() + "," + num3.ToString() + "\n";
						}
						else if (k != 0 && l > 0)
						{
							num = (this.coefficients[k][l] >> 11 & 31);
							double num3 = (-1f - (this.coefficients[k][l] & 2047) / 2048f) / (-1 << num);
							toString = string.Concat(new string[]
							{
								toString,
								"(",
								k.ToString(),
								",",
								l.ToString(),
								",",
								num.ToString(),
								",",
								num3.ToString(),
								"\n"
							});
						}
					}
				}
			}
			toString += "\n";
			return toString;
		}

		private DataModel owner;

		public int order;

		public int precision;

		public int[][] coefficients;

		private int cachedKind = -1;

		private int cachedCount = -1;

		/// <summary>
		/// Keeps the model this part belongs to.
		/// </summary>
		private void SetOwner(DataModel model)
		{
			this.owner = model;
		}

		/// <summary>
		/// The quantization kind: the style value without its guard-bit count (0 none, 1 derived,
		/// 2 expounded).
		/// </summary>
		public int GetQuantizationType()
		{
			if (this.cachedKind == -1)
			{
				this.cachedKind = this.precision & ~(7 << 5);
			}
			return this.cachedKind;
		}

		/// <summary>
		/// The number of guard bits: bits 5 to 7 of the style value.
		/// </summary>
		public int GetGuardBitCount()
		{
			if (this.cachedCount == -1)
			{
				this.cachedCount = this.precision >> 5 & 7;
			}
			return this.cachedCount;
		}
	}
}
