/// <summary>
/// Callback for value changes, given the sender and ValueChangedEventArgs.
/// </summary>
internal delegate void ValueChangedHandler(object sender, ValueChangedEventArgs e);
