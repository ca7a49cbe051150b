/*
 * Pairs a KeyMaterial with its own clone of a payload byte array.
 */
#pragma warning disable 1591

sealed class BinaryPayload : KeyMaterial
{
	private readonly KeyMaterial inner;
	private readonly byte[] data;
	internal BinaryPayload(KeyMaterial key, byte[] payload)
	{
		inner = key;
		data = (byte[])payload.Clone();
	}
}
