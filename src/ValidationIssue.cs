/*
 * Issue reported by a validation exception (held only; no member is read).
 */

/// <summary>
/// Issue reported by a validation exception.
/// </summary>
internal sealed class ValidationIssue
{
}
