/*
 * DescriptorBase: base of descriptors that only describe themselves through ToString (Descriptor2).
 */
internal abstract class DescriptorBase
{
}
