/// <summary>
/// Associates a destination name with its DestinationTarget.
/// </summary>
internal struct NamedDestination
{
	public string destinationName;

	public DestinationTarget destinationRef;
}
