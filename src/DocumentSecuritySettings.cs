/*
 * The security settings of a document: user and owner passwords, the permission flags, whether
 * metadata is encrypted, the key length and the algorithm. Permissions start allowed, metadata
 * encrypted, 128-bit RC4 (the security handler's own defaults).
 */
internal sealed class DocumentSecuritySettings
{
	/// <summary>
	/// Has no initializer, so it stays null until SetUserPassword runs; the same holds for the
	/// owner password below.
	/// </summary>
	private string userPassword;

	private string ownerPassword;

	/// <summary>
	/// Each flag is independent: clearing one leaves the other six as they were, and no setter here
	/// touches a second field.
	/// </summary>
	private bool canPrint = true;

	private bool canCopyContent = true;

	private bool canEditContent = true;

	private bool canEditAnnotations = true;

	private bool canFillFormFields = true;

	private bool canAssembleDocument = true;

	private bool canAccessibilityCopyContent = true;

	/// <summary>
	/// Kept separate from the permission flags and the passwords; setting it changes neither.
	/// </summary>
	private bool encryptMetadata = true;

	private EncryptionKeyLength keySize = EncryptionKeyLength.Key128Bit;

	private FillStyle algorithm = FillStyle.RC4;

	internal string GetUserPassword()
	{
		return userPassword;
	}

	/// <summary>
	/// Stores the value as given, with no check for null, empty or length, so a later call simply
	/// replaces an earlier one.
	/// </summary>
	internal void SetUserPassword(string value)
	{
		userPassword = value;
	}

	internal string GetOwnerPassword()
	{
		return ownerPassword;
	}

	/// <summary>
	/// Like SetUserPassword, this accepts null, and the two passwords are stored independently, so
	/// equal values are not rejected here.
	/// </summary>
	internal void SetOwnerPassword(string value)
	{
		ownerPassword = value;
	}

	internal bool GetCanPrint()
	{
		return canPrint;
	}

	internal void SetCanPrint(bool value)
	{
		canPrint = value;
	}

	internal bool GetCanCopyContent()
	{
		return canCopyContent;
	}

	internal void SetCanCopyContent(bool value)
	{
		canCopyContent = value;
	}

	internal bool GetCanEditContent()
	{
		return canEditContent;
	}

	internal void SetCanEditContent(bool value)
	{
		canEditContent = value;
	}

	internal bool GetCanEditAnnotations()
	{
		return canEditAnnotations;
	}

	internal void SetCanEditAnnotations(bool value)
	{
		canEditAnnotations = value;
	}

	internal bool GetCanFillFormFields()
	{
		return canFillFormFields;
	}

	internal void SetCanFillFormFields(bool value)
	{
		canFillFormFields = value;
	}

	internal bool GetCanAssembleDocument()
	{
		return canAssembleDocument;
	}

	internal void SetCanAssembleDocument(bool value)
	{
		canAssembleDocument = value;
	}

	internal bool GetCanAccessibilityCopyContent()
	{
		return canAccessibilityCopyContent;
	}

	internal void SetCanAccessibilityCopyContent(bool value)
	{
		canAccessibilityCopyContent = value;
	}

	internal bool GetEncryptMetadata()
	{
		return encryptMetadata;
	}

	internal void SetEncryptMetadata(bool value)
	{
		encryptMetadata = value;
	}

	internal EncryptionKeyLength GetKeySize()
	{
		return keySize;
	}

	/// <summary>
	/// Accepts any EncryptionKeyLength value without checking it against the chosen algorithm; the
	/// two settings are stored independently.
	/// </summary>
	internal void SetKeySize(EncryptionKeyLength value)
	{
		keySize = value;
	}

	internal FillStyle GetAlgorithm()
	{
		return algorithm;
	}

	/// <summary>
	/// Stores the algorithm as given; GetAlgorithm returns it unchanged until the next call.
	/// </summary>
	internal void SetAlgorithm(FillStyle value)
	{
		algorithm = value;
	}
}
