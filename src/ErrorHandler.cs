/// <summary>
/// Callback for errors, given the sender and ProgressEventArgs2.
/// </summary>
internal delegate void ErrorHandler(object sender, ProgressEventArgs2 e);
