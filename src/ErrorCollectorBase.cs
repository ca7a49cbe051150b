/*
 * Base of error collectors.
 */

/// <summary>
/// Base of error collectors.
/// </summary>
internal abstract class ErrorCollectorBase
{
}
