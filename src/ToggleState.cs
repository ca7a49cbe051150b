/// <summary>
/// Holds an on/off flag with its index and owning ItemOwner, all fixed at construction.
/// </summary>
internal sealed class ToggleState : IVersionedItem, IAsn1Convertible
{
   private bool isOn;
   private int index;
   private ItemOwner owner;

   internal ToggleState(bool isOn, int index, ItemOwner owner)
   {
      this.isOn = isOn;
      this.index = index;
      this.owner = owner;
   }

   /// <summary>
   /// The tag number.
   /// </summary>
   public int GetVersion()
   {
      return this.index;
   }

   /// <summary>
   /// The tagged content: explicitly, the next value read; implicitly as a SEQUENCE, a reader
   /// over the remaining parts.
   /// </summary>
   public IAsn1Convertible WithVersion(int version, bool copy)
   {
      if (copy)
      {
         return this.owner.ReadNext() as IAsn1Convertible;
      }
      if (version == (int)ValueKind.Sequence)
      {
         return new ScopedProvider(this.owner);
      }
      throw new System.ArgumentException(StringLookup.Get(-1029434824));
   }

   /// <summary>
   /// The tagged value read whole: explicit around a single part, otherwise implicit around the
   /// sequence of the parts.
   /// </summary>
   public Asn1ValueBase Identity()
   {
      NodeList parts = (NodeList)new ScopedProvider(this.owner).Identity();
      if (parts.Count() == 1 && this.isOn)
      {
         return new ContextValue(true, this.index, parts[0]);
      }
      return new ContextValue(false, this.index, parts);
   }
}
