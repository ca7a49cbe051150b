internal abstract partial class KeyPairBase
{
   internal ox first;
   internal ox second;

   public abstract ox Resolve(BigNumber2 value);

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

   /// <summary>
   /// The curve coefficient a.
   /// </summary>
   internal ox afqx()
   {
      return this.first;
   }

   /// <summary>
   /// The point at infinity of this curve.
   /// </summary>
   internal abstract PairedValueBase GetInfinity();

   /// <summary>
   /// Same coefficients.
   /// </summary>
   protected bool EqualsCore(KeyPairBase other)
   {
      return this.first.Equals(other.first) && this.second.Equals(other.second);
   }
}
