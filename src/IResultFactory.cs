/// <summary>
/// Creates an OctetStringValue from an ObjectIdentifier.
/// </summary>
internal interface IResultFactory
{
	OctetStringValue Create(ObjectIdentifier identifier);
}
