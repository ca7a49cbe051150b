/*
 * DestinationTarget: the target a NamedDestination's name refers to (its destinationRef). No member
 * of it is used in this code, so it holds nothing yet.
 */
internal sealed class DestinationTarget
{
}
