/*
 * dak: the layout held by SessionHandle (Layout). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class dak
{
}
