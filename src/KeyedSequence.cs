internal sealed partial class KeyedSequence : KeyBase
{
   /// <summary>
   /// Starts at length+1 and, from the last byte down, multiplies by 257 and then XORs in the byte.
   /// For example, bytes {1,2} give 3, then 769, then 197632. Null data leaves 0 before the number
   /// and handle hashes are XORed in.
   /// </summary>
   public override int GetHashCode()
   {
      int num = 0;
      if (this.GetData() != null)
      {
         int i = this.GetData().Length;
         num = i + 1;
         while ((i = i - 1) >= 0)
         {
            num *= 257;
            num ^= this.GetData()[i];
         }
      }
      ArbitraryPrecisionInteger number = this.GetNumber();
      if (number != null)
      {
         num ^= number.GetHashCode();
      }
      ObjectHandle handle = this.GetHandle();
      if (handle != null)
      {
         num ^= handle.GetHashCode();
      }
      return num;
   }

   public override bool Equals(object obj)
   {
      if (obj == this)
      {
         return true;
      }
      KeyedSequence other = obj as KeyedSequence;
      if (other == null)
      {
         return false;
      }
      // The same reference short-circuits to true; otherwise data and handle are compared through
      // AreEqual, and the numbers through object.Equals.
      return this.AreEqual(this.GetData(), other.GetData()) && object.Equals(this.GetNumber(), other.GetNumber()) && this.AreEqual(this.GetHandle(), other.GetHandle());
   }
}
