/// <summary>
/// Form field holding its FormFieldInfo and a SecureRandom instance.
/// </summary>
internal sealed class FormFieldContainer : FormFieldBase
{
	private FormFieldInfo fieldInfo;

	private SecureRandom random;
}
