/// <summary>
/// Serialization modes, Plain as 0 or Linearized as 1.
/// </summary>
internal enum SerializationMode
{
	Plain,
	Linearized
}
