/*
 * AnnotationIntentKind: the intents of a free text annotation (/IT). The member name is written
 * as the PDF name.
 */
/// <summary>
/// Intent of a free text annotation: plain text box, callout or typewriter text.
/// </summary>
internal enum AnnotationIntentKind
{
	FreeText,
	FreeTextCallout,
	FreeTextTypeWriter
}
