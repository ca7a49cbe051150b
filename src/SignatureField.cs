internal sealed partial class SignatureField : AppearanceOwner
{
	private Signature signature;

	internal bool isSigned;

	internal bool isVisible = true;

	/// <summary>
	/// Reads Appearance from whatever alam() returns, on every access.
	/// </summary>
	public AppearanceSettings Appearance => alam().Appearance;

	public Signature Signature
	{
		get
		{
			return signature;
		}
		set
		{
			signature = value;
			// The value is stored before ooi receives the property name.
			ooi("Signature");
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
			info = (renderer as ViewHost).ammg();
		}
		else if (renderer is PageSession)
		{
			info = (renderer as PageSession).alzu();
		}
		if (info != null)
		{
			info.__n1699a0bb2e324d844efd111c().__n396fb4fd02068204cf289133(DocumentChangeState.FormFieldsChanged);
		}
	}

	internal SignatureField()
	{
	}

	/// <summary>
	/// The field's widget annotation (its dictionary is the field's).
	/// </summary>
	internal StampAnnotation alam()
	{
		return GetWidget();
	}

	/// <summary>
	/// The widget annotation that places the field on the page.
	/// </summary>
	internal StampAnnotation aogw()
	{
		return GetWidget();
	}
}
