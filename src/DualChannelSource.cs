/*
 * Pairs existing key material with a random source. The material is checked first, then the
 * source, and a null in either throws ArgumentNullException before anything is stored.
 */
using System;

#pragma warning disable
internal sealed class DualChannelSource : KeyMaterial
{
	private readonly KeyMaterial innerMaterial;

	private readonly SecureRandom random;

	public DualChannelSource(KeyMaterial material, SecureRandom randomSource)
	{
		if (material == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ms`Op[7[f!l" + "a" + "gb#");
		}
		if (randomSource == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ms`Op[7[f!l" + "h" + "de@");
		}
		innerMaterial = material;
		random = randomSource;
	}
}
