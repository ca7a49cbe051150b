/*
 * RoundingMode: how a TextStyle4 rounds; it starts at Round.
 */
internal enum RoundingMode
{
	Round
}
