/*
 * MessageBase: base of messages that only describe themselves through ToString (StatusMessage).
 */
internal abstract class MessageBase
{
}
