/*
 * Builds an optional sequence node for one channel from connection settings, choosing its
 * identifier by option name from a static name-to-identifier table. The static constructor fills
 * the table once. The instance constructor then reads the settings' option name and either leaves
 * the sequence null or looks the name up.
 */
using System;

internal sealed class ChannelBootstrap : IBitWriter
{
      private readonly ResolverContract resolver;
      private readonly SequenceNode sequence;
      private readonly DigestBase settings;
      private bool active;
	  /// <summary>
	  /// Shared by every instance and written only in the static constructor.
	  /// </summary>
	  private static readonly System.Collections.Generic.Dictionary<string, ObjectIdentifier> identifiersByName;

      static ChannelBootstrap()
      {
            System.Collections.Generic.Dictionary<string, ObjectIdentifier> dictionary;
            identifiersByName = dictionary = new System.Collections.Generic.Dictionary<string, ObjectIdentifier>();
            // Entries are set through the indexer, so a repeated key replaces the earlier
            // identifier instead of throwing.
            string key1 = StringLookup.sfz(-1029531108);
            ObjectIdentifier identifier1 = KnownIdentifiers.NinthIdentifier;
            dictionary[key1] = identifier1;
            string key2 = StringLookup.sfz(-1029531128);
            ObjectIdentifier identifier2 = ExtendedTypes.aarb;
            dictionary[key2] = identifier2;
            string key3 = StringLookup.sfz(-1029531082);
            ObjectIdentifier identifier3 = ExtendedTypes.aarc;
            dictionary[key3] = identifier3;
            string key4 = StringLookup.sfz(-1029531100);
            ObjectIdentifier identifier4 = ExtendedTypes.aard;
            dictionary[key4] = identifier4;
            string key5 = StringLookup.sfz(-1029530967);
            ObjectIdentifier identifier5 = ExtendedTypes.aarj;
            dictionary[key5] = identifier5;
      }

      internal ChannelBootstrap(DigestBase c)
      {
            resolver = new DefaultResolver(new ResolverOptions());
            settings = c;
            // A match on this one reserved name leaves the sequence null. A null option name would
            // throw here.
            if (c.GetAlgorithmName().Equals(StringLookup.sfz(-1029575753)))
            {
                  sequence = null;
                  return;
            }
            // An option name that is not in the table throws KeyNotFoundException.
            sequence = new SequenceNode(identifiersByName[c.GetAlgorithmName()], DefaultState.Value);
      }

      /// <summary>
      /// Sets up for signing (true) or verifying with the key; the digest starts afresh.
      /// </summary>
      public void WriteBit(bool forEncryption, KeyMaterial key)
      {
            active = forEncryption;
            resolver.Init(forEncryption, key);
            settings.Reset();
      }

      public void WriteByte(byte value)
      {
            settings.Update(value);
      }

      public void WriteBytes(byte[] data, int offset, int count)
      {
            settings.BlockUpdate(data, offset, count);
      }

      /// <summary>
      /// Verifies: the signature run through the key must give the digest of the bytes written,
      /// as a SEQUENCE of the digest's algorithm identifier and the digest (the bare digest when
      /// the sequence is null).
      /// </summary>
      public bool TryWrite(byte[] data)
      {
            if (active)
            {
                  throw new InvalidOperationException();
            }
            byte[] hash = new byte[settings.GetDigestSize()];
            settings.DoFinal(hash, 0);
            byte[] recovered;
            try
            {
                  recovered = resolver.ProcessBlock(data, 0, data.Length);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException)
            {
                  return false;
            }
            byte[] expected = sequence == null ? hash : NodeList.Of(sequence, new OctetStringValue(hash)).GetEncoded();
            return ByteArrayHelper.AreEqual(recovered, expected);
      }
}
