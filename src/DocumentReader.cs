/*
 * Opens a PDF from a stream and sets up reading state. Stream constructors validate where they can
 * and then call an eqd overload with a font style, sometimes adding a password, a strict flag or
 * extra text. The public constructors, and the internal one carrying text, first copy the whole
 * stream into a byte array and parse a MemoryStream over that copy. The leaveOpen and password
 * constructors parse the caller's stream directly. Copy constructors build from another reader
 * through amdf and eqd, and Dispose releases PageLink under a shared lock.
 */
using System;
using System.IO;
using System.Text;

internal sealed partial class DocumentReader : BaseContainer, IDisposable
{
  /// <summary>
  /// Set only by constructors that take leaveOpen or a non-strict flag; otherwise it stays false.
  /// </summary>
  private bool leaveOpen;
  internal PageLinkTarget PageLink;
  /// <summary>
  /// Starts strict, and most constructors set it again explicitly.
  /// </summary>
  private bool isStrict = true;
  /// <summary>
  /// Starts empty, and password constructors replace it with whatever they receive, null included.
  /// </summary>
  private string password = string.Empty;
  private bool isLoaded;
  private bool isPartial;
  private FontStyle fontStyle;
  private bool hasPassword;
  private FontFileReader fontReader;
  private bool isEncrypted;
  private bool isModified;
  private bool isRestricted;
  private bool isTagged;
  /// <summary>
  /// A single CustomEncoding instance shared by every reader.
  /// </summary>
  internal static readonly Encoding DefaultEncoding = (Encoding) new CustomEncoding();
  /// <summary>
  /// A static lock shared by all readers; Dispose locks BaseContainer.qzi instead.
  /// </summary>
  protected static object SyncLock = new object();

  public DocumentReader(Stream stream, float scale, FontStyle style)
    : base(scale)
  {
    if (stream == null)
      throw new ArgumentNullException(StringLookup.sfz(-1029247188));
    // Both seeking and reading are needed because the stream is rewound and read whole below.
    if (!stream.CanSeek || !stream.CanRead)
      throw new Exception(StringLookup.sfz(-1029247143));
    // Rewinding first makes the copy start at byte 0 whatever the caller's position was.
    stream.Seek(0L, SeekOrigin.Begin);
    // The length is passed to ImageValidator.idh before the array is allocated.
    ImageValidator.idh(stream.Length);
    byte[] numArray = new byte[stream.Length];
    // A single Read must fill the whole array; a stream that returns fewer bytes in one call is
    // rejected with InvalidDataException even if more data remains.
    if (stream.Read(numArray, 0, numArray.Length) != numArray.Length)
      throw new InvalidDataException(StringLookup.sfz(-1029247131));
    // Leaves the caller's stream positioned at the start; parsing then uses only the private copy.
    stream.Position = 0L;
    this.eqd((Stream) new MemoryStream(numArray), style);
  }

  /// <summary>
  /// Same copying steps as above, but the extra text is passed on to the three-argument eqd.
  /// </summary>
  public DocumentReader(Stream stream, float scale, FontStyle style, string text)
    : base(scale)
  {
    if (stream == null)
      throw new ArgumentNullException(StringLookup.sfz(-1029247359));
    if (!stream.CanSeek || !stream.CanRead)
      throw new Exception(StringLookup.sfz(-1029247143));
    stream.Seek(0L, SeekOrigin.Begin);
    ImageValidator.idh(stream.Length);
    byte[] numArray = new byte[stream.Length];
    if (stream.Read(numArray, 0, numArray.Length) != numArray.Length)
      throw new InvalidDataException(StringLookup.sfz(-1029247131));
    stream.Position = 0L;
    this.eqd((Stream) new MemoryStream(numArray), style, text);
  }

  /// <summary>
  /// Parses the caller's stream directly, with no rewind and no copy, so parsing begins at whatever
  /// position the stream is in.
  /// </summary>
  internal DocumentReader(Stream stream, float scale, FontStyle style, bool leaveOpen)
    : base(scale)
  {
    if (stream == null)
      throw new ArgumentNullException(StringLookup.sfz(-1029247350));
    if (!stream.CanSeek || !stream.CanRead)
      throw new Exception(StringLookup.sfz(-1029247143));
    this.leaveOpen = leaveOpen;
    this.isStrict = true;
    this.eqd(stream, style);
  }

  /// <summary>
  /// These password constructors skip the null and capability checks, and hasPassword becomes true
  /// even for a null or empty password.
  /// </summary>
  internal DocumentReader(Stream stream, float scale, string password, bool isPartial)
    : base(scale)
  {
    this.isStrict = true;
    this.password = password;
    this.hasPassword = true;
    this.isPartial = isPartial;
    this.eqd(stream, FontStyle.Regular);
  }

  internal DocumentReader(Stream stream, float scale, string password, bool isPartial, FontStyle style)
    : base(scale)
  {
    this.isStrict = true;
    this.password = password;
    this.hasPassword = true;
    this.isPartial = isPartial;
    this.eqd(stream, style);
  }

  /// <summary>
  /// With isStrict false, leaveOpen and isRestricted both become true; with isStrict true, both
  /// stay false.
  /// </summary>
  internal DocumentReader(Stream stream, float scale, bool isStrict, string password, FontStyle style)
    : base(scale)
  {
    this.isStrict = isStrict;
    this.password = password;
    this.hasPassword = true;
    if (!isStrict)
      this.leaveOpen = !isStrict;
    this.isRestricted = !isStrict;
    this.eqd(stream, style);
  }

  internal DocumentReader(Stream stream, float scale, bool isStrict, string password, FontStyle style, string text)
    : base(scale)
  {
    this.isStrict = isStrict;
    this.password = password;
    this.hasPassword = true;
    if (!isStrict)
      this.leaveOpen = !isStrict;
    this.isRestricted = !isStrict;
    // Unlike the public constructors, this one does not rewind first: the array is sized to the
    // full Length, so the stream must be at position 0 or the Read check throws.
    ImageValidator.idh(stream.Length);
    byte[] numArray = new byte[stream.Length];
    if (stream.Read(numArray, 0, numArray.Length) != numArray.Length)
      throw new InvalidDataException(StringLookup.sfz(-1029247131));
    stream.Position = 0L;
    this.eqd((Stream) new MemoryStream(numArray), style, text);
  }

  internal DocumentReader(Stream stream, float scale, bool isPartial, FontStyle style)
    : base(scale)
  {
    this.isStrict = true;
    this.isPartial = isPartial;
    this.eqd(stream, style);
  }

  /// <summary>
  /// Strictness is copied from the source through its eqd overload with no arguments.
  /// </summary>
  public DocumentReader(DocumentReader source, float scale)
    : base(scale, source.amdf())
  {
    if (source == null)
      throw new ArgumentNullException(StringLookup.sfz(-1029247305));
    this.isStrict = source.eqd();
  }

  internal DocumentReader(DocumentReader source, bool isPartial, float scale)
    : base(scale, source.amdf())
  {
    if (source == null)
      throw new ArgumentNullException(StringLookup.sfz(-1029247328));
    this.isStrict = source.eqd();
    this.isPartial = isPartial;
  }

  /// <summary>
  /// Takes the resources from the source, clones the source's brush, points the clone's abar at
  /// this reader's amde() and installs it with qzp. PageLink and fontReader are shared with the
  /// source rather than copied, so both readers hold the same PageLink object.
  /// </summary>
  internal DocumentReader(DocumentReader source, float scale, bool hasPassword)
    : base(scale, source.amdf())
  {
    this.hasPassword = hasPassword;
    if (source == null)
      throw new ArgumentNullException(StringLookup.sfz(-1029247315));
    this.isStrict = source.eqd();
    IResourceOwner control = source;
    Resources resources = (Resources) null;
    if (control != null)
    {
      resources = control.__n5156dd4904e441c6137f8fd2();
      ImageBrush brush = source.amdh();
      brush = (ImageBrush) brush.__nbb67b04a1e338cad8d348db6();
      brush.abar = this.amde();
      this.qzp(brush);
      this.PageLink = source.aiim();
      this.fontReader = source.fontReader;
    }
    ((IResourceOwner) this).__n5156dd4904e441c6137f8fd2(resources);
  }

  /// <summary>
  /// Does nothing when PageLink is null, so a second Dispose returns at once. Otherwise it calls
  /// PageLink's release method under the lock and then clears the field.
  /// </summary>
  public void Dispose()
  {
    if (this.PageLink == null)
      return;
    lock (BaseContainer.qzi)
    {
      this.PageLink.__nf25eade50723be222467b3e2();
      this.PageLink = null;
    }
  }
}
