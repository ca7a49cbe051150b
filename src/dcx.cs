/*
 * dcx: an interface ProcessorBase implements. No member of it is used in this code, so it declares nothing yet.
 */
internal interface dcx
{
}
