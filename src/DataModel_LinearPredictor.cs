internal sealed partial class DataModel
{
	internal sealed partial class LinearPredictor
	{
		public LinearPredictor(DataModel model)
		{
			this.SetOwner(model);
		}

		public override string ToString()
		{
			string toString = "TiffInfo:\n first ifd offset = " + this.order.ToString() + "\n  ifds = \n";
			toString = toString + StringLookup.sfz(-1029605812) + this.precision.ToString() + "\n";
			toString += "         offset tag count type field len  data\n         ";
			// x picks both the label and the entry layout. 0 prints three-field entries, and any
			// other value prints four fields with a decoded value. Values above 2 still use the
			// four-field layout but get no label.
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
				// Only entry [0][0] and entries with a non-zero row and a non-zero column are
				// printed; the rest of row 0 and column 0 of later rows are skipped. coefficients
				// and every row must be non-null.
				for (int i = 0; i < this.coefficients.Length; i++)
				{
					for (int j = 0; j < this.coefficients[i].Length; j++)
					{
						if (i == 0 && j == 0)
						{
							// Bits 3 to 7 hold the printed field, so 0x48 prints 9.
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
							// Bits 11 to 15 give an exponent and bits 0 to 10 a fraction. The
							// value is (1 + fraction/2048) / 2^exponent, so exponent 1 with
							// fraction 1024 prints 0.75.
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

		public int bias;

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
				this.cachedKind = this.bias & ~(7 << 5);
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
				this.cachedCount = this.bias >> 5 & 7;
			}
			return this.cachedCount;
		}
	}
}
