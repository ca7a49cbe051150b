/// <summary>
/// Writer settings whose defaults are Version1_5, a cross-reference stream, Plain serialization,
/// compression on, incremental writing off, no progress handler and leaveOpen false.
/// </summary>
internal sealed class WriterOptions
{
   private FrameworkVersion version;

   private XRefStorageKind xrefKind;

   private SerializationMode mode;

   private bool compress;

   private bool incremental = false;

   private System.EventHandler progressHandler = null;

   internal bool leaveOpen = false;

   public WriterOptions()
   {
      version = FrameworkVersion.Version1_5;
      xrefKind = XRefStorageKind.CrossReferenceStream;
      mode = SerializationMode.Plain;
      compress = true;
      incremental = false;
   }

   internal void Set(FrameworkVersion value)
   {
      version = value;
   }

   internal void Set(XRefStorageKind value)
   {
      xrefKind = value;
   }

   /// <summary>
   /// The PDF version to write.
   /// </summary>
   internal FrameworkVersion GetVersion()
   {
      return version;
   }

   internal XRefStorageKind GetXRefKind()
   {
      return xrefKind;
   }

   /// <summary>
   /// Whether a save appends its changes to the bytes the document was read from (an
   /// incremental update, which leaves signed bytes as they are) instead of writing it anew.
   /// </summary>
   internal void SetIncremental(bool value)
   {
      incremental = value;
   }
}
