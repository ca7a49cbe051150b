internal sealed partial class DestinationAction : MarkupAnnotation
{
	private PdfReader reader;
	private PageLayoutBuilder destination;

	internal DestinationAction(PropertyBag dictionary, PdfReader reader, Rect bounds) : base(dictionary, reader)
	{
		SetDictionary(dictionary);
		this.reader = reader;
	}

	/// <summary>
	/// Specifies the destination where the link goes.
	///	</summary>
	public PageLayoutBuilder Destination
	{
		get
		{
			// Computed by GetDestination on the first read, then returned from the destination
			// field.
			if (destination == null)
			{
				destination = GetDestination();
			}

			return destination;
		}

		set
		{
			GetDictionary().Set(StringLookup.Get(-1029332606), value);
			destination = value;
		}
	}

	/// <summary>
	/// The destination the dictionary keeps as a reference to its builder (what the setter
	/// stores); null when there is none or the entry is a destination read from a file.
	/// </summary>
	private PageLayoutBuilder GetDestination()
	{
		ItemWrapper entry = GetDictionary().Get(StringLookup.Get(-1029332606)) as ItemWrapper;
		return entry == null ? null : entry.GetSpec() as PageLayoutBuilder;
	}
}
