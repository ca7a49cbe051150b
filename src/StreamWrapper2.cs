/*
 * StreamWrapper2: the base of StreamAdapter. StreamAdapter keeps its own bit source and uses no
 * member of this base, so it holds nothing yet.
 */
internal abstract class StreamWrapper2
{
}
