/*
 * ObjectEventHandler: the delegate void ObjectEventHandler(object sender, ObjectEventArgs e).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Handlers receive the sender as a plain object and must cast it themselves.
/// </summary>
internal delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
