/*
 * Holds form-level state for a LoadedPdfDocument: name strings, visibility and read-only/required
 * flags, value maps, widget dictionaries and fields by name.
 */
using System.Collections.Generic;
using System.IO;

internal sealed class AcroFormState
{
	private LoadedPdfDocument document;

	private string partialName = string.Empty;

	private string fullName = string.Empty;

	private string alternateName = string.Empty;

	private string mappingName = string.Empty;

	private bool isVisible = true;

	private string defaultValue = string.Empty;

	private bool isReadOnly;

	private bool isRequired;

	private Dictionary<string, string> fieldValues = new Dictionary<string, string>();

	private Dictionary<string, string> exportValues = new Dictionary<string, string>();

	private List<PropertyBag> widgets = new List<PropertyBag>();

	private Dictionary<string, ItemWrapper> fields = new Dictionary<string, ItemWrapper>();

	/// <summary>
	/// Only the document is kept; the stream argument is not stored, every collection starts empty,
	/// and isVisible starts true.
	/// </summary>
	internal AcroFormState(Stream c, LoadedPdfDocument x)
	{
		document = x;
	}
}
