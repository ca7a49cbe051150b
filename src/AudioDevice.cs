/// <summary>
/// Audio devices: Speaker 0, Mic 1.
/// </summary>
internal enum AudioDevice
{
	Speaker,
	Mic
}
