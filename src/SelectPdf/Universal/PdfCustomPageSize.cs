/*
 * A page size in points, with the ready-made standard sizes. Moved here from API_Common.cs.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// Represents an custom page size with width and height.
	/// </summary>
	public sealed class PdfCustomPageSize
	{
		/// <summary>
		/// Both sizes are in points and are stored as given: no range check applies to either
		/// dimension.
		/// </summary>
		float _width;
		float _height;

		/// <summary>
		/// Creates a new custom PDF page size with the width of 595.28 points (8.27 inches) and height of 841.89 points (11.69 inches).
		/// </summary>
		public PdfCustomPageSize()
		{
			// Defaults to the A4 size. Points are 1/72 inch, so 595.28 / 72 is about 8.27 inches;
			// likewise Letter is 8.5 × 72 = 612 by 11 × 72 = 792, and Ledger is Letter11x17 with
			// width and height swapped.
			this.Width = 595.28F;
			this.Height = 841.89F;
		}

		/// <summary>
		/// Creates a new custom PDF page size with the specified width and height.
		/// </summary>
		/// <param name="width">Width in points.</param>
		/// <param name="height">Height in points.</param>
		public PdfCustomPageSize(float width, float height)
		{
			this.Width = width;
			this.Height = height;
		}

		/// <summary>
		/// Letter PDF page size (8.5", 11").
		/// </summary>
		public static readonly PdfCustomPageSize Letter = new PdfCustomPageSize(612F, 792F);
		/// <summary>
		/// Note PDF page size (7.5", 10").
		/// </summary>
		public static readonly PdfCustomPageSize Note = new PdfCustomPageSize(540F, 720F);
		/// <summary>
		/// Legal PDF page size (8.5", 14").
		/// </summary>
		public static readonly PdfCustomPageSize Legal = new PdfCustomPageSize(612F, 1008F);
		/// <summary>
		/// A0 PDF page size (33.11", 46.81").
		/// </summary>
		public static readonly PdfCustomPageSize A0 = new PdfCustomPageSize(2383.94F, 3370.39F);
		/// <summary>
		/// A1 PDF page size (23.39", 33.11").
		/// </summary>
		public static readonly PdfCustomPageSize A1 = new PdfCustomPageSize(1683.78F, 2383.94F);
		/// <summary>
		/// A2 PDF page size (16.54", 23.39").
		/// </summary>
		public static readonly PdfCustomPageSize A2 = new PdfCustomPageSize(1190.55F, 1683.78F);
		/// <summary>
		/// A3 PDF page size (11.69", 16.54").
		/// </summary>
		public static readonly PdfCustomPageSize A3 = new PdfCustomPageSize(841.89F, 1190.55F);
		/// <summary>
		/// A4 PDF page size (8.27", 11.69").
		/// </summary>
		public static readonly PdfCustomPageSize A4 = new PdfCustomPageSize(595.28F, 841.89F);
		/// <summary>
		/// A5 PDF page size (5.83", 8.27").
		/// </summary>
		public static readonly PdfCustomPageSize A5 = new PdfCustomPageSize(419.53F, 595.28F);
		/// <summary>
		/// A6 PDF page size (4.13", 5.83").
		/// </summary>
		public static readonly PdfCustomPageSize A6 = new PdfCustomPageSize(297.64F, 419.53F);
		/// <summary>
		/// A7 PDF page size (2.91", 4.13").
		/// </summary>
		public static readonly PdfCustomPageSize A7 = new PdfCustomPageSize(209.76F, 297.64F);
		/// <summary>
		/// A8 PDF page size (2.05", 2.91").
		/// </summary>
		public static readonly PdfCustomPageSize A8 = new PdfCustomPageSize(147.4F, 209.76F);
		/// <summary>
		/// A9 PDF page size (1.46", 2.05").
		/// </summary>
		public static readonly PdfCustomPageSize A9 = new PdfCustomPageSize(104.88F, 147.4F);
		/// <summary>
		/// A10 PDF page size (1.02", 1.46").
		/// </summary>
		public static readonly PdfCustomPageSize A10 = new PdfCustomPageSize(73.7F, 104.88F);
		/// <summary>
		/// B0 PDF page size (39.37", 55.67").
		/// </summary>
		public static readonly PdfCustomPageSize B0 = new PdfCustomPageSize(2834.65F, 4008.19F);
		/// <summary>
		/// B1 PDF page size (27.83", 39.37").
		/// </summary>
		public static readonly PdfCustomPageSize B1 = new PdfCustomPageSize(2004.09F, 2834.65F);
		/// <summary>
		/// B2 PDF page size (19.69", 27.83").
		/// </summary>
		public static readonly PdfCustomPageSize B2 = new PdfCustomPageSize(1417.32F, 2004.09F);
		/// <summary>
		/// B3 PDF page size (13.89", 19.69").
		/// </summary>
		public static readonly PdfCustomPageSize B3 = new PdfCustomPageSize(1000.63F, 1417.32F);
		/// <summary>
		/// B4 PDF page size (9.84", 13.89").
		/// </summary>
		public static readonly PdfCustomPageSize B4 = new PdfCustomPageSize(708.66F, 1000.63F);
		/// <summary>
		/// B5 PDF page size (6.93", 9.84").
		/// </summary>
		public static readonly PdfCustomPageSize B5 = new PdfCustomPageSize(498.9F, 708.66F);
		/// <summary>
		/// ArchE Architectural PDF page size (36", 48").
		/// </summary>
		public static readonly PdfCustomPageSize ArchE = new PdfCustomPageSize(2592, 3456);
		/// <summary>
		/// ArchD Architectural PDF page size (24", 36").
		/// </summary>
		public static readonly PdfCustomPageSize ArchD = new PdfCustomPageSize(1728, 2592);
		/// <summary>
		/// ArchC Architectural PDF page size (18", 24").
		/// </summary>
		public static readonly PdfCustomPageSize ArchC = new PdfCustomPageSize(1296, 1728);
		/// <summary>
		/// ArchB Architectural PDF page size (12", 18").
		/// </summary>
		public static readonly PdfCustomPageSize ArchB = new PdfCustomPageSize(864, 1296);
		/// <summary>
		/// ArchA Architectural PDF page size (9", 12").
		/// </summary>
		public static readonly PdfCustomPageSize ArchA = new PdfCustomPageSize(648, 864);
		/// <summary>
		/// Flsa PDF page size (8.5", 13").
		/// </summary>
		public static readonly PdfCustomPageSize Flsa = new PdfCustomPageSize(612, 936);
		/// <summary>
		/// HalfLetter PDF page size (5.5", 8.5").
		/// </summary>
		public static readonly PdfCustomPageSize HalfLetter = new PdfCustomPageSize(396, 612);
		/// <summary>
		/// Letter11x17 PDF page size (11", 17").
		/// </summary>
		public static readonly PdfCustomPageSize Letter11x17 = new PdfCustomPageSize(792, 1224);
		/// <summary>
		/// Ledger PDF page size (17", 11").
		/// </summary>
		public static readonly PdfCustomPageSize Ledger = new PdfCustomPageSize(1224, 792);

		/// <summary>
		/// Gets or sets the width of custom page in points.
		/// </summary>
		public float Width
		{
			// Plain field access; a new value is neither checked nor passed on to any page that
			// already used this size.
			get
			{
				return this._width;
			}
			set
			{
				this._width = value;
			}
		}
		/// <summary>
		/// Gets or sets the height of custom page in points.
		/// </summary>
		public float Height
		{
			get
			{
				return this._height;
			}
			set
			{
				this._height = value;
			}
		}
	}
}
