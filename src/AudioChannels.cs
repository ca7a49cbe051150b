/// <summary>
/// Channel counts: Mono 1, Stereo 2.
/// </summary>
internal enum AudioChannels
{
	Mono = 1,
	Stereo
}
