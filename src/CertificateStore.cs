/*
 * CertificateStore: the enum CertificateStore (MY, ROOT, CA, SPC, TrustedPeople, TrustedPublisher, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The member names keep their exact casing, so ToString yields strings such as MY and ROOT
/// unchanged.
/// </summary>
internal enum CertificateStore : int
{
    MY = 0,
    ROOT = 1,
    CA = 2,
    SPC = 3,
    TrustedPeople = 4,
    TrustedPublisher = 5,
    AuthRoot = 6,
    AddressBook = 7,
}
