internal sealed partial class SignatureField : AppearanceOwner
{
	private Signature signature;

	internal bool isSigned;

	internal bool isVisible = true;

	/// <summary>
	/// Reads Appearance from whatever GetWidget() returns, on every access.
	/// </summary>
	public AppearanceSettings Appearance => GetWidget().Appearance;

	public Signature Signature
	{
		get
		{
			return signature;
		}
		set
		{
			signature = value;
			// The value is stored before RaisePropertyChanged receives the property name.
			RaisePropertyChanged("Signature");
		}
	}

	public SignatureField(DocumentRenderer renderer, string name)
		: base(renderer, name)
	{
		isVisible = true;
		PdfDocumentBase info = null;
		// Only ViewHost and PageSession renderers supply PdfDocumentBase; for any other renderer,
		// nothing is flagged as FormFieldsChanged.
		if (renderer is ViewHost)
		{
			info = (renderer as ViewHost).GetGeneratedDocument();
		}
		else if (renderer is PageSession)
		{
			info = (renderer as PageSession).GetDocument();
		}
		if (info != null)
		{
			info.GetForm().SetChangeState(DocumentChangeState.FormFieldsChanged);
		}
	}

	internal SignatureField()
	{
	}

	/// <summary>
	/// The widget annotation that places the field on the page.
	/// </summary>
	internal StampAnnotation GetWidget()
	{
		return base.GetWidget();
	}
}
