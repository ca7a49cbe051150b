/*
 * Immutable description of a font by family name, size and style, checked once in the constructor.
 * ToString chooses between two format strings and leaves the style out when it is Regular.
 */
namespace SelectPdf
{
	namespace Universal
	{
		using System;

		public class PdfSystemFont
		{
			#region Fields

			private readonly string familyName;
			private readonly float size;
			private readonly PdfFontStyle style;
			#endregion

			#region Properties

			public string FamilyName
			{
				get { return this.familyName; }
			}

			public float Size
			{
				get { return this.size; }
			}

			public PdfFontStyle Style
			{
				get { return this.style; }
			}
			#endregion
			#region Construction Methods

			public PdfSystemFont(string familyName, float size, PdfFontStyle style)
			{
				// A null name, an empty name and a size of zero or less each throw a different
				// exception type. Only the length of the name is checked, so a name made only of
				// spaces is accepted.
				if (familyName == null)
				{
					throw new ArgumentNullException(Strings.sfz(-1029299515));
				}
				if (familyName.Length == 0)
				{
					throw new ArgumentException(Strings.sfz(-1029299506), Strings.sfz(-1029299688));
				}
				if (size <= 0)
				{
					throw new ArgumentOutOfRangeException(Strings.sfz(-1029299707), Strings.sfz(-1029354472));
				}
				this.familyName = familyName;
				this.size = size;
				this.style = style;
			}
			#endregion

			public override string ToString()
			{
				if (this.Style == PdfFontStyle.Regular)
				{
					return string.Format(Strings.sfz(-1029299678), this.FamilyName, this.Size);
				}
				return string.Format(Strings.sfz(-1029299698), this.FamilyName, this.Size, this.Style);
			}
		}
	}
}
