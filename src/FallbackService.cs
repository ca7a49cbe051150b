/*
 * FallbackService: the service ServiceRegistry2 registers after its DefaultService. No member of it
 * is called in this code, so it holds nothing yet.
 */
internal sealed class FallbackService
{
}
