/*
 * LookupTable3: the per-instance table that the image-region decoding classes (BitMatrix,
 * SourceContext, ViewBase, Processor, TextLayoutState, ReferenceAnnotation) each create empty with
 * their fields. None of them reads or writes it, so it holds no members.
 */
internal sealed class LookupTable3
{
}
