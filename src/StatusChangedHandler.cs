/// <summary>
/// Callback for status changes, given the sender and an ObjectPair.
/// </summary>
internal delegate void StatusChangedHandler(object sender, ObjectPair e);
