internal abstract partial class KeyPairBase
{
   internal FieldElement first;
   internal FieldElement second;

   public abstract FieldElement Resolve(BigNumber2 value);

   public abstract PairedValueBase CreateValue(BigNumber2 x, BigNumber2 y, bool flag);

   protected abstract PairedValueBase CreateValue(int index, BigNumber2 value);

   public override bool Equals(object obj)
   {
      if (obj == this)
      {
         return true;
      }
      KeyPairBase other = obj as KeyPairBase;
      if (other == null)
      {
         return false;
      }
      // Same reference gives true, and null or a non-KeyPairBase gives false; only other
      // KeyPairBase instances reach EqualsCore.
      return this.EqualsCore(other);
   }

   public override int GetHashCode()
   {
      // Swapping first and second gives the same hash. Both must be non-null, or this throws
      // NullReferenceException.
      return this.first.GetHashCode() ^ this.second.GetHashCode();
   }
}
