/*
 * ValueChangedEventHandler: the delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
