/*
 * dff: a layout option value (LayoutOptions holds three; ChangeEventArgs carries one); held only,
 * no member is read.
 */
internal sealed class dff
{
}
