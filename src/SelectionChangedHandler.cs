/// <summary>
/// Callback for selection changes, given the sender and SelectionChangedEventArgs.
/// </summary>
internal delegate void SelectionChangedHandler(object sender, SelectionChangedEventArgs e);
