/*
 * SignatureStatus: the enum SignatureStatus (Granted, GrantedWithMods, Rejection, Waiting, RevocationWarning, RevocationNotification).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum SignatureStatus : int
{
    Granted = 0,
    GrantedWithMods = 1,
    Rejection = 2,
    Waiting = 3,
    RevocationWarning = 4,
    RevocationNotification = 5,
}
