/*
 * The state of an object reference; Undefined until it is set.
 */

/// <summary>
/// The state of an object reference.
/// </summary>
internal enum ObjectState
{
	Undefined = 0,
}
