/*
 * DefaultService: the default service that ServiceRegistry2 registers when it loads, before the
 * fallback service. No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class DefaultService
{
}
