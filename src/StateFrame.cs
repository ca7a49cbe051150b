/*
 * StateFrame: the frames on the stack that ParserState keeps. The stack is only created, never
 * pushed or read, so no member of it is used and it holds nothing yet.
 */
internal sealed class StateFrame
{
}
