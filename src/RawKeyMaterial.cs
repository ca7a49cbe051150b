/*
 * Holds key material in a private byte array copied from the caller, either whole or as a checked
 * slice, so later changes to the caller's array do not reach it.
 */
using System;

internal class RawKeyMaterial : KeyMaterial
{
   private readonly byte[] data;

   internal RawKeyMaterial(byte[] data)
   {
      if (data == null)
      {
         throw new ArgumentNullException(StringLookup.Get(-1029530739));
      }
      this.data = (byte[]) data.Clone();
   }

   internal RawKeyMaterial(byte[] data, int offset, int count)
   {
      if (data == null)
      {
         throw new ArgumentNullException(StringLookup.Get(-1029530689));
      }
      if (offset < 0 || offset > data.Length)
      {
         throw new ArgumentOutOfRangeException(StringLookup.Get(-1029530712));
      }
      // offset may equal data.Length when count is 0, which gives an empty copy. For example, with
      // length 10, offset 8 and count 3, this throws.
      if (count < 0 || offset + count > data.Length)
      {
         throw new ArgumentOutOfRangeException(StringLookup.Get(-1029530667));
      }
      this.data = new byte[count];
      Array.Copy(data, offset, this.data, 0, count);
   }

   /// <summary>
   /// The key bytes held (the array itself, not a copy).
   /// </summary>
   internal byte[] GetKey() => this.data;
}
