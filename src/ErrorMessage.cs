/*
 * Stores a message text; a null text throws ArgumentNullException, while an empty string is
 * accepted as it is.
 */
#pragma warning disable
internal sealed class ErrorMessage : DisplayNamedObject
{
	private string message;

	public ErrorMessage(string text)
	{
		if (text == null)
		{
			throw new System.ArgumentNullException(",C=4B?$5:6#05?%;ks| Ms_LkQl{j_`e>|Ms>Cz~EdnAftr\\D");
		}
		message = text;
	}

	public override string GetDisplayText()
	{
		return message;
	}

	/// <summary>
	/// Written as a VisibleString: the text in ASCII.
	/// </summary>
	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0, (int)ValueKind.VisibleString, System.Text.Encoding.ASCII.GetBytes(message));
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		return message == ((ErrorMessage)other).message;
	}

	public override int GetKind()
	{
		return (int)ValueKind.VisibleString;
	}
}
