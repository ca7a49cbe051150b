/*
 * How the conversion request authenticates to the web server; the converters always ask for
 * Automatic, which leaves the choice of scheme to the engine.
 */
internal enum AutoMode
{
	Automatic
}
