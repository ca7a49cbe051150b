/*
 * AsyncEventHandler: the delegate Task AsyncEventHandler(object sender, AsyncEventArgs e).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System.Threading.Tasks;

/// <summary>
/// Returns a Task so each handler can be awaited; when several handlers are combined into one
/// multicast delegate, invoking it returns only the last handler's Task.
/// </summary>
internal delegate Task AsyncEventHandler(object sender, AsyncEventArgs e);
