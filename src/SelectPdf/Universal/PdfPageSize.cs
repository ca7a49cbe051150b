/*
 * Standard PDF page sizes, in the order of the ready-made sizes of PdfCustomPageSize, with Custom first
 * for a size given in points.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The PDF page size.
	/// </summary>
	public enum PdfPageSize
	{
		/// <summary>A size given by the custom width and height.</summary>
		Custom,
		/// <summary>Letter (8.5", 11").</summary>
		Letter,
		/// <summary>Note (7.5", 10").</summary>
		Note,
		/// <summary>Legal (8.5", 14").</summary>
		Legal,
		/// <summary>A0 (33.11", 46.81").</summary>
		A0,
		/// <summary>A1 (23.39", 33.11").</summary>
		A1,
		/// <summary>A2 (16.54", 23.39").</summary>
		A2,
		/// <summary>A3 (11.69", 16.54").</summary>
		A3,
		/// <summary>A4 (8.27", 11.69").</summary>
		A4,
		/// <summary>A5 (5.83", 8.27").</summary>
		A5,
		/// <summary>A6 (4.13", 5.83").</summary>
		A6,
		/// <summary>A7 (2.91", 4.13").</summary>
		A7,
		/// <summary>A8 (2.05", 2.91").</summary>
		A8,
		/// <summary>A9 (1.46", 2.05").</summary>
		A9,
		/// <summary>A10 (1.02", 1.46").</summary>
		A10,
		/// <summary>B0 (39.37", 55.67").</summary>
		B0,
		/// <summary>B1 (27.83", 39.37").</summary>
		B1,
		/// <summary>B2 (19.69", 27.83").</summary>
		B2,
		/// <summary>B3 (13.89", 19.69").</summary>
		B3,
		/// <summary>B4 (9.84", 13.89").</summary>
		B4,
		/// <summary>B5 (6.93", 9.84").</summary>
		B5,
		/// <summary>ArchE architectural (36", 48").</summary>
		ArchE,
		/// <summary>ArchD architectural (24", 36").</summary>
		ArchD,
		/// <summary>ArchC architectural (18", 24").</summary>
		ArchC,
		/// <summary>ArchB architectural (12", 18").</summary>
		ArchB,
		/// <summary>ArchA architectural (9", 12").</summary>
		ArchA,
		/// <summary>Flsa (8.5", 13").</summary>
		Flsa,
		/// <summary>HalfLetter (5.5", 8.5").</summary>
		HalfLetter,
		/// <summary>Letter11x17 (11", 17").</summary>
		Letter11x17,
		/// <summary>Ledger (17", 11").</summary>
		Ledger
	}
}
