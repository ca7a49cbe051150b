/*
 * IRenderTarget: marks the equation matrix node, which keeps its own graphics and text state and a
 * list of pending drawing commands.
 */
internal interface IRenderTarget
{
}
