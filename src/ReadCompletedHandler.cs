/// <summary>
/// Callback for finished reads, given the sender and IndexRangeEventArgs.
/// </summary>
internal delegate void ReadCompletedHandler(object sender, IndexRangeEventArgs e);
