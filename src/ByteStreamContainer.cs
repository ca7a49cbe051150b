/*
 * A property bag that also carries a byte stream. A new container starts with a memory stream of
 * initial capacity 100 and an empty filter list. A container built from existing properties takes
 * the given bytes as its data and leaves filters unset.
 */
using System.IO;

internal sealed partial class ByteStreamContainer : PropertyBag, IStreamSink
{
   private byte[] data;
   private Animation3D source;
   private int length;
   private Model3DFormat format;
   private FilterList filters;
   private MemoryStream stream;
   private bool isCompressed;
   private bool isDecoded;
   private bool isNew;
   private string filter;

   internal ByteStreamContainer()
   {
      this.stream = new MemoryStream(100);
      this.isNew = true;
      this.filters = new FilterList();
   }

   internal ByteStreamContainer(PropertyBag properties, byte[] data)
      : base(properties)
   {
      // A null data array throws NullReferenceException here, after the base constructor has
      // already run.
      this.stream = new MemoryStream(data.Length);
      this.SetData(data);
      this.isNew = false;
   }

   private bool isEncrypted;

   /// <summary>
   /// Replaces the bytes.
   /// </summary>
   internal void SetData(byte[] value)
   {
      this.data = value;
      this.length = value.Length;
      this.stream.SetLength(0);
      this.stream.Write(value, 0, value.Length);
   }

   /// <summary>
   /// Whether the bytes are plain (not encrypted).
   /// </summary>
   public bool IsOpen()
   {
      return !this.isEncrypted;
   }

   /// <summary>
   /// Whether the bytes have been encrypted.
   /// </summary>
   public bool IsComplete()
   {
      return this.isEncrypted;
   }

   /// <summary>
   /// Encrypts the bytes once, for the object with the given number (generation 0).
   /// </summary>
   public void Write(ArchiveCipher cipher, long objectNumber)
   {
      if (this.isEncrypted)
      {
         return;
      }
      this.SetData(cipher.Encrypt(this.stream.ToArray(), (int)objectNumber, 0));
      this.isEncrypted = true;
   }
}
