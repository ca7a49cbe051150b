/*
 * bdp: what the factory of a TextMatcher.MatchContext makes. No member of it is called in this code, so
 * it holds nothing yet.
 */
internal sealed class bdp
{
}
