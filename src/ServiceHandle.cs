/// <summary>
/// Wraps one DocumentEngine instance fixed at construction.
/// </summary>
internal sealed class ServiceHandle
{
	private readonly DocumentEngine variants;

	private string title;

	private string author;

	private string subject;

	private string keywords;

	private string producer;

	private System.DateTime creationDate = System.DateTime.Now;

	internal ServiceHandle(DocumentEngine localeVariants)
	{
		variants = localeVariants;
	}

	internal string GetTitle()
	{
		return title;
	}

	internal void SetTitle(string value)
	{
		title = value;
	}

	internal string GetAuthor()
	{
		return author;
	}

	internal void SetAuthor(string value)
	{
		author = value;
	}

	internal string GetSubject()
	{
		return subject;
	}

	internal void SetSubject(string value)
	{
		subject = value;
	}

	internal string GetKeywords()
	{
		return keywords;
	}

	internal void SetKeywords(string value)
	{
		keywords = value;
	}

	internal string GetProducer()
	{
		return producer;
	}

	internal void SetProducer(string value)
	{
		producer = value;
	}

	internal System.DateTime GetCreationDate()
	{
		return creationDate;
	}

	internal void SetCreationDate(System.DateTime value)
	{
		creationDate = value;
	}

	/// <summary>
	/// The document language is kept by the engine, where PdfDocument.Language also reads it.
	/// </summary>
	internal string GetLanguage()
	{
		return variants.GetDocumentSubject();
	}

	internal void SetLanguage(string value)
	{
		variants.SetDocumentSubject(value);
	}
}
