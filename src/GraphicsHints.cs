/// <summary>
/// Graphics hint bits that can be combined; Default, 0, means no bit is set.
/// </summary>
internal enum GraphicsHints
{
	Default = 0x0,
	Matrix = 0x2,
	ColorBlend = 0x4,
	Blend = 0x8,
	FocusScales = 0x40,
	GammaCorrection = 0x80
}
