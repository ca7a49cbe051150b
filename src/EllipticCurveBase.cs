internal abstract partial class EllipticCurveBase
{
   internal FieldElementBase first;
   internal FieldElementBase second;

   public abstract FieldElementBase Resolve(ArbitraryPrecisionInteger value);

   public abstract EcPointBase CreateValue(ArbitraryPrecisionInteger x, ArbitraryPrecisionInteger y, bool flag);

   protected abstract EcPointBase CreateValue(int index, ArbitraryPrecisionInteger value);

   public override bool Equals(object obj)
   {
      if (obj == this)
      {
         return true;
      }
      EllipticCurveBase other = obj as EllipticCurveBase;
      if (other == null)
      {
         return false;
      }
      // Same reference gives true, and null or a non-EllipticCurveBase gives false; only other
      // EllipticCurveBase instances reach EqualsCore.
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
   internal FieldElementBase GetCoefficientA()
   {
      return this.first;
   }

   /// <summary>
   /// The point at infinity of this curve.
   /// </summary>
   internal abstract EcPointBase GetInfinity();

   /// <summary>
   /// Same coefficients.
   /// </summary>
   protected bool EqualsCore(EllipticCurveBase other)
   {
      return this.first.Equals(other.first) && this.second.Equals(other.second);
   }

   /// <summary>
   /// Reads a point's encoding: 0x00 (infinity), 0x02/0x03 and X (compressed, the last bit of
   /// the prefix choosing y), or 0x04, X and Y.
   /// </summary>
   internal EcPointBase Resolve(byte[] encoded)
   {
      if (encoded.Length == 1 && encoded[0] == 0)
      {
         return this.GetInfinity();
      }
      int size = encoded[0] == 4 ? (encoded.Length - 1) / 2 : encoded.Length - 1;
      byte[] x = new byte[size + 1];
      System.Array.Copy(encoded, 1, x, 1, size);
      switch (encoded[0])
      {
         case 2:
         case 3:
            return this.CreateValue(encoded[0] & 1, new ArbitraryPrecisionInteger(x));
         case 4:
            byte[] y = new byte[size + 1];
            System.Array.Copy(encoded, 1 + size, y, 1, size);
            return this.CreateValue(new ArbitraryPrecisionInteger(x), new ArbitraryPrecisionInteger(y), false);
         default:
            throw new System.FormatException(StringLookup.sfz(-1029529772));
      }
   }
}
