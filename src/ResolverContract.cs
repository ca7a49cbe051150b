/*
 * ResolverContract: what ChannelBootstrap keeps as its resolver; a DefaultResolver is stored in it,
 * so DefaultResolver implements it. No member of it is called in this code, so it declares none.
 */
internal interface ResolverContract
{
}
