using System;

internal sealed partial class OrderedPair : FieldElement
{
   private readonly BigNumber2 bound;
   private readonly BigNumber2 value;

   public OrderedPair(BigNumber2 bound, BigNumber2 value)
   {
      // value must be strictly below bound; an equal or greater value throws. For example, a bound
      // of 7 allows values up to 6.
      if (value.CompareTo(bound) >= 0)
      {
         throw new ArgumentException(StringLookup.Get(-1029530355));
      }
      this.bound = bound;
      this.value = value;
   }

   public override bool Equals(object obj)
   {
      if (obj == this)
      {
         return true;
      }
      OrderedPair other = obj as OrderedPair;
      if (other == null)
      {
         return false;
      }
      // Only reached for another OrderedPair that is a different reference.
      return this.EqualsCore(other);
   }

   public override int GetHashCode()
   {
      return this.bound.GetHashCode() ^ base.GetHashCode();
   }
}
