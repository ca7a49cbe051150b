/*
 * IccProfile: the colour profile an ImageSettings keeps. No member of it is called in this code,
 * so it holds nothing yet.
 */
internal sealed class IccProfile
{
}
