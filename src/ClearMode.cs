/*
 * Which cached browser data the engine clears before a conversion. ApiClient's callers name this
 * enum ag. Moved here from PdfProcessor.cs.
 */
global using ag = ClearMode;

internal enum ClearMode : int
{
    Clear = 0,
    ThirdParty = 1,
    All = 2,
}
