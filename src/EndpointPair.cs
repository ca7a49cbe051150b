/// <summary>
/// Pairs a NormalizedString key with a NodeValue in public mutable fields.
/// </summary>
internal struct EndpointPair
{
   public NormalizedString key;
   public NodeValue value;

   internal EndpointPair(NormalizedString key, NodeValue value)
   {
      this.key = key;
      this.value = value;
   }
}
