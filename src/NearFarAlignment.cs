/*
 * NearFarAlignment: the enum NearFarAlignment (Near, Center, Far).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum NearFarAlignment : int
{
    Near = 0,
    Center = 1,
    Far = 2,
}
