/*
 * Whether a PDF value is registered as an indirect object (moved out of PdfProcessor.cs, which
 * cannot come into the build before most of the library does).
 */

internal enum RegistrationState : int
{
    None = 0,
    Registered = 1,
}
