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
   private ConnectionSettings2 connectionSettings;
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
   private AnimationInfo.FrameInfo frame;
   internal int segmentCount;
   internal int segmentSize;
   internal int segmentIndex;
   private bool isOpen;

   internal AnimationInfo owner;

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
}
