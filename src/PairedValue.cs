/// <summary>
/// Holds an ObjectHandle and a ByteData taken from a NodeList's first two elements.
/// </summary>
internal sealed class PairedValue : IdentifiedValue
{
   private ObjectHandle handle;
   private ByteData data;

   internal PairedValue(NodeList list)
   {
      this.handle = ObjectHandle.GetInstance(list[0]);
      this.data = (ByteData) list[1];
   }

   internal static PairedValue GetInstance(object obj)
   {
      if (obj == null || obj is PairedValue)
      {
         return (PairedValue)obj;
      }
      return new PairedValue(NodeList.GetInstance(obj));
   }

   /// <summary>
   /// SEQUENCE { handle, data }.
   /// </summary>
   public override Asn1ValueBase Identity()
   {
      return NodeList.Of(this.handle, this.data);
   }

   /// <summary>
   /// The first element (the issuer name).
   /// </summary>
   internal ObjectHandle GetIssuer()
   {
      return this.handle;
   }

   /// <summary>
   /// The second element (the serial number).
   /// </summary>
   internal ByteData GetSerialNumber()
   {
      return this.data;
   }
}
