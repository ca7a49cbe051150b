/*
 * PolicyRule: the rule an EntityModel keeps in its policy field. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class PolicyRule
{
}
