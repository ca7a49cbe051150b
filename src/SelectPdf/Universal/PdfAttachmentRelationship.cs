/*
 * How an associated file relates to the document (the AFRelationship entry). Cast to the
 * internal FileRelationship, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The relationship of an associated file.
	/// </summary>
	public enum PdfAttachmentRelationship
	{
		/// <summary>The original source of the document.</summary>
		Source,
		/// <summary>Data the document shows.</summary>
		Data,
		/// <summary>Another representation of the document.</summary>
		Alternative,
		/// <summary>A supplement to the document.</summary>
		Supplement,
		/// <summary>No relationship given.</summary>
		Unspecified
	}
}
