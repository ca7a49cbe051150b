/*
 * Holds eight big numbers of a private key record: modulus, public and private exponents, two
 * primes, two prime exponents and a coefficient. They are either passed in directly or read from a
 * nine-element list whose first element must hold zero and whose remaining eight elements are
 * taken in order.
 */
using System;

internal sealed class EightPartRecord : IdentifiedValue
{
   private ArbitraryPrecisionInteger modulus;
   private ArbitraryPrecisionInteger publicExponent;
   private ArbitraryPrecisionInteger privateExponent;
   private ArbitraryPrecisionInteger prime1;
   private ArbitraryPrecisionInteger prime2;
   private ArbitraryPrecisionInteger exponent1;
   private ArbitraryPrecisionInteger exponent2;
   private ArbitraryPrecisionInteger coefficient;

   internal EightPartRecord(ArbitraryPrecisionInteger modulus, ArbitraryPrecisionInteger publicExponent, ArbitraryPrecisionInteger privateExponent, ArbitraryPrecisionInteger prime1, ArbitraryPrecisionInteger prime2, ArbitraryPrecisionInteger exponent1, ArbitraryPrecisionInteger exponent2, ArbitraryPrecisionInteger coefficient)
   {
      this.modulus = modulus;
      this.publicExponent = publicExponent;
      this.privateExponent = privateExponent;
      this.prime1 = prime1;
      this.prime2 = prime2;
      this.exponent1 = exponent1;
      this.exponent2 = exponent2;
      this.coefficient = coefficient;
   }

   public EightPartRecord(NodeList list)
   {
      // Any value other than zero in the first element throws before any field is read. Elements
      // that are not ByteData fail the cast with InvalidCastException.
      if (((ByteData) list[0]).GetNumber().ToInt32() != 0)
      {
         throw new ArgumentException(StringLookup.Get(-1029523201));
      }
      this.modulus = ((ByteData) list[1]).GetNumber();
      this.publicExponent = ((ByteData) list[2]).GetNumber();
      this.privateExponent = ((ByteData) list[3]).GetNumber();
      this.prime1 = ((ByteData) list[4]).GetNumber();
      this.prime2 = ((ByteData) list[5]).GetNumber();
      this.exponent1 = ((ByteData) list[6]).GetNumber();
      this.exponent2 = ((ByteData) list[7]).GetNumber();
      this.coefficient = ((ByteData) list[8]).GetNumber();
   }

   /// <summary>
   /// SEQUENCE { 0, modulus, publicExponent, privateExponent, prime1, prime2, exponent1,
   /// exponent2, coefficient }.
   /// </summary>
   public override Asn1ValueBase Identity()
   {
      return NodeList.Of(new ByteData(0), new ByteData(modulus), new ByteData(publicExponent), new ByteData(privateExponent), new ByteData(prime1), new ByteData(prime2), new ByteData(exponent1), new ByteData(exponent2), new ByteData(coefficient));
   }
}
