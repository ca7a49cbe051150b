using System;

internal sealed partial class OrderedPair : ox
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

   private OrderedPair Make(System.Numerics.BigInteger number)
   {
      System.Numerics.BigInteger q = bound.Value;
      System.Numerics.BigInteger reduced = number % q;
      return new OrderedPair(bound, new BigNumber2(reduced.Sign < 0 ? reduced + q : reduced));
   }

   internal override BigNumber2 ToBigNumber()
   {
      return this.value;
   }

   internal override ox Add(ox other)
   {
      return Make(value.Value + other.ToBigNumber().Value);
   }

   internal override ox Subtract(ox other)
   {
      return Make(value.Value - other.ToBigNumber().Value);
   }

   internal override ox Multiply(ox other)
   {
      return Make(value.Value * other.ToBigNumber().Value);
   }

   internal override ox Square()
   {
      return Make(value.Value * value.Value);
   }

   /// <summary>
   /// x^(q-2) mod q, the inverse in a prime field.
   /// </summary>
   internal override ox Invert()
   {
      return Make(System.Numerics.BigInteger.ModPow(value.Value, bound.Value - 2, bound.Value));
   }
}
