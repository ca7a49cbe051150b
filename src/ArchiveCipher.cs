/*
 * Holds the state for encrypting or decrypting a PDF document. This covers the encryption
 * dictionary, the user and owner passwords and their stored values, permissions, file identifier,
 * key length and algorithm with their defaults, derived keys, salts and hashes, and segment
 * counters for a stream. The instance constructor installs a fixed 32-byte padding table and a
 * fresh 256-byte state array, enables the cipher, sets the default text format and builds
 * connection settings. The static constructor fills a table of seventeen known names, the shared
 * lock object and a four-byte salt marker.
 */
using System;
using System.IO;

internal sealed partial class ArchiveCipher
{
   private PropertyBag encryptDictionary;
   private string userPasswordInput = string.Empty;
   private string ownerPasswordInput = string.Empty;
   private bool isEncrypted;
   private static readonly string[] knownNames;
   internal static Func<PropertyBag, ByteBuffer4> archiveFactory;
   private bool hasUserPassword;
   private bool hasOwnerPassword;
   private string userPassword;
   private string ownerPassword;
   private byte[] userValue;
   private byte[] ownerValue;
   private byte[] userEncryptedKey;
   private byte[] ownerEncryptedKey;
   private byte[] permissionsValue;
   private byte[] fileId;
   private EncryptionKeyLength keyLength;
   /// <summary>
   /// defaultKeyLength starts at Key128Bit and defaultAlgorithm at RC4. keyLength and algorithm
   /// themselves start at their enums' zero values.
   /// </summary>
   private EncryptionKeyLength defaultKeyLength = EncryptionKeyLength.Key128Bit;
   private FillStyle algorithm;
   private FillStyle defaultAlgorithm = FillStyle.RC4;
   private bool encryptMetadata;
   private int permissions;
   /// <summary>
   /// Four counters, all starting at zero and owned by this instance.
   /// </summary>
   private long[] counters = new long[4];
   private DigestBase connectionSettings;
   private byte[] encryptionKey;
   private byte[] objectKey;
   private byte[] keySalt;
   private byte[] validationSalt;
   private byte[] hashBuffer;
   private SecureRandom random = new SecureRandom();
   private TextFormat textFormat;
   private int revision;
   private bool isEnabled = true;
   /// <summary>
   /// The three filter names are looked up again for each new instance.
   /// </summary>
   private string[] filterNames = new string[3]
   {
      StringLookup.Get(-1029531128),
      StringLookup.Get(-1029531082),
      StringLookup.Get(-1029531100)
   };
   private int objectNumber;
   private int generationNumber;
   private int version;
   private byte[] padding;
   private bool isInitialized;
   private bool isReadOnly;
   private byte[] initializationVector;
   /// <summary>
   /// sharedBuffer and syncRoot are static, so every instance sees the same buffer and the same
   /// lock object.
   /// </summary>
   private static byte[] sharedBuffer;
   private static object syncRoot;
   private bool useAes;
   private int keySize;
   private static readonly byte[] saltMarker;
   private byte[] aesKey;
   private byte[] fileKey;
   private byte[] userHash;
   private byte[] ownerHash;
   private byte[] userSalt;
   private byte[] ownerSalt;
   private byte[] permsBlock;
   /// <summary>
   /// A 12-byte nonce array is allocated for each instance.
   /// </summary>
   private byte[] nonce = new byte[12];
   private Stream stream;
   private PdfDocumentBase.FrameInfo frame;
   internal int segmentCount;
   internal int segmentSize;
   internal int segmentIndex;
   private bool isOpen;

   internal PdfDocumentBase owner;

   internal ArchiveCipher()
   {
      this.SetPadding(new byte[32]
      {
         40,
         191,
         78,
         94,
         78,
         117,
         138,
         65,
         100,
         0,
         78,
         86,
         byte.MaxValue,
         250,
         1,
         8,
         46,
         46,
         0,
         182,
         208,
         104,
         62,
         128,
         47,
         12,
         169,
         254,
         100,
         83,
         105,
         122
      });
      // Each instance gets its own 256-byte state array, so instances never share it.
      this.SetState(new byte[256]);
      this.SetEnabled(true);
      this.SetTextFormat(TextFormat.Default);
      ConnectionSettingsFactory factory = new ConnectionSettingsFactory();
      // Connection settings are built by a factory from a named configuration.
      this.connectionSettings = factory.Create(StringLookup.Get(-1029610585));
   }

   static ArchiveCipher()
   {
      // The known names are looked up once for the whole type, not per instance.
      ArchiveCipher.knownNames = new string[17]
      {
         StringLookup.Get(-1029437410),
         StringLookup.Get(-1029424492),
         StringLookup.Get(-1029437434),
         StringLookup.Get(-1029324531),
         StringLookup.Get(-1029363629),
         StringLookup.Get(-1029426299),
         StringLookup.Get(-1029426505),
         StringLookup.Get(-1029523967),
         StringLookup.Get(-1029324541),
         StringLookup.Get(-1029578428),
         StringLookup.Get(-1029523953),
         StringLookup.Get(-1029324318),
         StringLookup.Get(-1029324307),
         StringLookup.Get(-1029324522),
         StringLookup.Get(-1029324340),
         StringLookup.Get(-1029361921),
         StringLookup.Get(-1029429632)
      };
      ArchiveCipher.syncRoot = new object();
      // The four-byte marker is created once and shared by all instances.
      ArchiveCipher.saltMarker = new byte[4]
      {
         0,
         0,
         0,
         0
      };
   }

   internal void SetPadding(byte[] value) => this.padding = value;

   /// <summary>
   /// Stores the 256-byte state array the constructor hands in.
   /// </summary>
   internal void SetState(byte[] value) => this.hashBuffer = value;

   internal void SetEnabled(bool value) => this.isEnabled = value;

   internal void SetTextFormat(TextFormat value) => this.textFormat = value;

   /// <summary>
   /// Sets up encryption for writing: the passwords, the P value (StandardSecurity.Permissions),
   /// key length and algorithm, whether metadata is encrypted and the first file identifier.
   /// Computes the file key and the O, U (and for 256-bit keys OE, UE, Perms) values, which the
   /// writer reads back for the encryption dictionary.
   /// </summary>
   internal void Setup(string userPassword, string ownerPassword, int permissions, EncryptionKeyLength keyLength, FillStyle algorithm, bool encryptMetadata, byte[] fileId)
   {
      this.userPassword = userPassword ?? string.Empty;
      this.ownerPassword = ownerPassword ?? string.Empty;
      this.hasUserPassword = this.userPassword.Length > 0;
      this.hasOwnerPassword = this.ownerPassword.Length > 0;
      this.permissions = permissions;
      this.keyLength = keyLength == 0 ? this.defaultKeyLength : keyLength;
      this.algorithm = algorithm;
      this.encryptMetadata = encryptMetadata;
      this.fileId = fileId;
      byte[] pad = this.padding ?? StandardSecurity.Padding;
      // Key40Bit: RC4 40 (V1 R2); Key128Bit: RC4 128 (V2 R3) or AES-128 (V4 R4); Key256Bit:
      // AES-256 (V5 R5); Key256BitRevision6: AES-256 (V5 R6).
      switch (this.keyLength)
      {
         case EncryptionKeyLength.Key40Bit:
            this.version = 1; this.revision = 2; this.keySize = 40; this.useAes = false;
            break;
         case EncryptionKeyLength.Key128Bit:
            this.useAes = algorithm != FillStyle.RC4;
            this.version = this.useAes ? 4 : 2; this.revision = this.useAes ? 4 : 3; this.keySize = 128;
            break;
         default:
            this.version = 5; this.revision = this.keyLength == EncryptionKeyLength.Key256Bit ? 5 : 6; this.keySize = 256; this.useAes = true;
            break;
      }
      if (this.revision <= 4)
      {
         this.ownerValue = StandardSecurity.OwnerValue(this.ownerPassword, this.userPassword, this.revision, this.keySize / 8, pad);
         this.fileKey = StandardSecurity.FileKey(StandardSecurity.PadPassword(this.userPassword, pad), this.ownerValue, permissions, fileId, this.revision, this.keySize / 8, encryptMetadata);
         this.userValue = StandardSecurity.UserValue(this.fileKey, fileId, this.revision, pad);
      }
      else
      {
         this.fileKey = RandomBytes(32);
         this.validationSalt = RandomBytes(8);
         this.keySalt = RandomBytes(8);
         this.ownerSalt = RandomBytes(16);
         StandardSecurity.UserValues(StandardSecurity.Utf8Password(this.userPassword), this.fileKey, this.validationSalt, this.keySalt, this.revision, out this.userValue, out this.userEncryptedKey);
         // The owner password defaults to the user password, as in revisions 2 to 4.
         byte[] owner = StandardSecurity.Utf8Password(this.hasOwnerPassword ? this.ownerPassword : this.userPassword);
         byte[] ownerValidation = new byte[8], ownerKey = new byte[8];
         Array.Copy(this.ownerSalt, 0, ownerValidation, 0, 8);
         Array.Copy(this.ownerSalt, 8, ownerKey, 0, 8);
         StandardSecurity.OwnerValues(owner, this.fileKey, ownerValidation, ownerKey, this.userValue, this.revision, out this.ownerValue, out this.ownerEncryptedKey);
         this.permsBlock = StandardSecurity.Perms(permissions, encryptMetadata, this.fileKey, RandomBytes(4));
      }
      this.encryptionKey = this.fileKey;
      this.objectKey = null;
      this.isEncrypted = true;
      this.isInitialized = true;
   }

   /// <summary>
   /// Encrypts one string or stream of the object with the given numbers under its object key.
   /// Returns the data unchanged when encryption is off or not set up.
   /// </summary>
   internal byte[] Encrypt(byte[] data, int objectNumber, int generationNumber)
   {
      if (!this.isEnabled || !this.isInitialized)
      {
         return data;
      }
      this.SetObject(objectNumber, generationNumber);
      return StandardSecurity.Encrypt(this.objectKey, data, this.useAes);
   }

   /// <summary>
   /// Sets up decryption of a read document from the values of its encryption dictionary (V, R,
   /// Length in bits, O, U, OE, UE, P, EncryptMetadata, whether the crypt filter is AES) and its
   /// first file identifier. Returns false when the password is neither the owner nor the user
   /// password.
   /// </summary>
   internal bool Open(string password, int version, int revision, int keyBits, byte[] ownerValue, byte[] userValue, byte[] ownerKey, byte[] userKey, int permissions, bool encryptMetadata, bool aes, byte[] fileId)
   {
      this.version = version;
      this.revision = revision;
      this.keySize = revision == 2 ? 40 : revision >= 5 ? 256 : keyBits;
      this.ownerValue = ownerValue;
      this.userValue = userValue;
      this.ownerEncryptedKey = ownerKey;
      this.userEncryptedKey = userKey;
      this.permissions = permissions;
      this.encryptMetadata = encryptMetadata;
      this.useAes = aes;
      this.fileId = fileId;
      this.fileKey = StandardSecurity.Authenticate(password ?? string.Empty, revision, this.keySize / 8, ownerValue, userValue, ownerKey, userKey, permissions, fileId, encryptMetadata, this.padding ?? StandardSecurity.Padding);
      this.objectKey = null;
      this.isEncrypted = true;
      this.isInitialized = this.fileKey != null;
      return this.isInitialized;
   }

   /// <summary>
   /// Decrypts one string or stream of the object with the given numbers. Returns the data
   /// unchanged when decryption is off or not set up.
   /// </summary>
   internal byte[] Decrypt(byte[] data, int objectNumber, int generationNumber)
   {
      if (!this.isEnabled || !this.isInitialized)
      {
         return data;
      }
      this.SetObject(objectNumber, generationNumber);
      return StandardSecurity.Decrypt(this.objectKey, data, this.useAes);
   }

   /// <summary>
   /// Makes objectKey the key of the object with the given numbers, reusing it for the same one.
   /// </summary>
   private void SetObject(int objectNumber, int generationNumber)
   {
      if (this.objectKey == null || objectNumber != this.objectNumber || generationNumber != this.generationNumber)
      {
         this.objectNumber = objectNumber;
         this.generationNumber = generationNumber;
         this.objectKey = StandardSecurity.ObjectKey(this.fileKey, objectNumber, generationNumber, this.useAes, this.revision);
      }
   }

   internal bool IsEncrypted() => this.isEncrypted;

   /// <summary>V of the encryption dictionary: 1, 2, 4 or 5.</summary>
   internal int GetVersion() => this.version;

   /// <summary>R of the encryption dictionary: 2 to 6.</summary>
   internal int GetRevision() => this.revision;

   /// <summary>Length of the key in bits.</summary>
   internal int GetKeySize() => this.keySize;

   /// <summary>True when strings and streams use AES (crypt filter AESV2 for V4, AESV3 for V5).</summary>
   internal bool UsesAes() => this.useAes;

   internal int GetPermissions() => this.permissions;

   internal bool GetEncryptMetadata() => this.encryptMetadata;

   internal byte[] GetOwnerValue() => this.ownerValue;

   internal byte[] GetUserValue() => this.userValue;

   /// <summary>OE (V5 only).</summary>
   internal byte[] GetOwnerEncryptedKey() => this.ownerEncryptedKey;

   /// <summary>UE (V5 only).</summary>
   internal byte[] GetUserEncryptedKey() => this.userEncryptedKey;

   /// <summary>Perms (V5 only).</summary>
   internal byte[] GetPerms() => this.permsBlock;

   private byte[] RandomBytes(int count)
   {
      byte[] bytes = new byte[count];
      this.random.NextBytes(bytes);
      return bytes;
   }
}
