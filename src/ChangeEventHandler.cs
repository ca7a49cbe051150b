/*
 * ChangeEventHandler: the delegate void ChangeEventHandler(object sender, ChangeEventArgs e).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
