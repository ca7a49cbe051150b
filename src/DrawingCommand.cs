/*
 * DrawingCommand: one pending drawing command in the list of an equation matrix node.
 */
internal sealed class DrawingCommand
{
}
