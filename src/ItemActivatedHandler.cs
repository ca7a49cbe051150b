/// <summary>
/// Callback for item activation, given the sender and ReportEventArgs.
/// </summary>
internal delegate void ItemActivatedHandler(object sender, ReportEventArgs e);
