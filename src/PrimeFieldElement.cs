using System;

internal sealed partial class PrimeFieldElement : FieldElementBase
{
   private readonly ArbitraryPrecisionInteger bound;
   private readonly ArbitraryPrecisionInteger value;

   public PrimeFieldElement(ArbitraryPrecisionInteger bound, ArbitraryPrecisionInteger value)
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
      PrimeFieldElement other = obj as PrimeFieldElement;
      if (other == null)
      {
         return false;
      }
      // Only reached for another PrimeFieldElement that is a different reference.
      return this.EqualsCore(other);
   }

   public override int GetHashCode()
   {
      return this.bound.GetHashCode() ^ base.GetHashCode();
   }

   private PrimeFieldElement Make(System.Numerics.BigInteger number)
   {
      System.Numerics.BigInteger q = bound.Value;
      System.Numerics.BigInteger reduced = number % q;
      return new PrimeFieldElement(bound, new ArbitraryPrecisionInteger(reduced.Sign < 0 ? reduced + q : reduced));
   }

   internal override ArbitraryPrecisionInteger ToBigNumber()
   {
      return this.value;
   }

   internal override FieldElementBase Add(FieldElementBase other)
   {
      return Make(value.Value + other.ToBigNumber().Value);
   }

   internal override FieldElementBase Subtract(FieldElementBase other)
   {
      return Make(value.Value - other.ToBigNumber().Value);
   }

   internal override FieldElementBase Multiply(FieldElementBase other)
   {
      return Make(value.Value * other.ToBigNumber().Value);
   }

   internal override FieldElementBase Square()
   {
      return Make(value.Value * value.Value);
   }

   /// <summary>
   /// x^(q-2) mod q, the inverse in a prime field.
   /// </summary>
   internal override FieldElementBase Invert()
   {
      return Make(System.Numerics.BigInteger.ModPow(value.Value, bound.Value - 2, bound.Value));
   }
}
