/*
 * Container: the base of the TextBox of ItemTypes (text with its geometry, font, colour and
 * border). The text box keeps its own data; no caller uses a member of the base, so it holds
 * nothing yet.
 */
internal abstract class Container
{
}
