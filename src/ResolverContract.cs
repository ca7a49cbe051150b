/*
 * ResolverContract: an asymmetric block operation set up for one direction with a key, then given
 * blocks; what ChannelBootstrap keeps as its resolver (a DefaultResolver).
 */
internal interface ResolverContract
{
	void Init(bool forEncryption, KeyMaterial key);

	byte[] ProcessBlock(byte[] input, int offset, int length);
}
