/// <summary>
/// Callback for node events, given the sender and NodeEventArgs.
/// </summary>
internal delegate void NodeEventHandler(object sender, NodeEventArgs e);
