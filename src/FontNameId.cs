using System;

internal enum FontNameId
{
	Copyright,
	FontFamily,
	FontSubFamily,
	FontIdentifier,
	FontName,
	Version,
	PostScriptName,
	Trademark
}
