/*
 * The writing scripts the font code tells apart when it picks sample text and checks a font's
 * coverage.
 */
internal enum ScriptKind
{
	Arabic,
	Bengali,
	Devanagari,
	Gujarati,
	Gurmukhi,
	Kannada,
	Khmer,
	Latin,
	Malayalam,
	Oriya,
	Tamil,
	Telugu,
	Thai
}
