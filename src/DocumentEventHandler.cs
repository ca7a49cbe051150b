/// <summary>
/// Callback for document events, given the sender and DocumentEventArgs.
/// </summary>
internal delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
