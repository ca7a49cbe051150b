/*
 * Supplies the inputs for finding fonts: the start offsets of fonts inside a font file's bytes,
 * and the folders searched for installed fonts. A collection file, which begins with the 'ttcf'
 * tag, lists one offset per contained font. Any other file is treated as one font at offset 0. The
 * folder list depends on whether the process runs on Windows.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using System.IO;
using SelectPdf.Universal;
using System.Security.Cryptography.X509Certificates;

internal static partial class FontCollectionReader
    {
        private static IEnumerable<uint> EnumerateFontOffsets(byte[] data)
        {
            // Fewer than 12 bytes cannot hold the tag, version and font count, so nothing is
            // yielded, not even offset 0.
            if (data.Length < 12)
            {
                yield break;
            }
            if (data[0] == 't' && data[1] == 't' && data[2] == 'c' && data[3] == 'f')
            {
                // The count sits at byte 8. Each offset is a 4-byte entry after the 12-byte
                // header, e.g. the third font's offset is read at 12 + 2*4 = 20.
                int count = (int)ReadUInt32(data, 8);
                for (int i = 0; i < count; i++)
                {
                    int offset = 12 + i * 4;
                    // A count larger than the data allows stops at the last complete entry instead
                    // of reading past the array.
                    if (offset + 4 > data.Length)
                    {
                        break;
                    }

                    yield return ReadUInt32(data, offset);
                }
                yield break;
            }
            else
            {
                yield return 0;
                yield break;
            }
        }

        private static IEnumerable<string> EnumerateFontFolders()
        {
            string userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

            // Windows gets the system fonts folder plus one per-user folder. Other platforms get
            // five fixed folders and, when a profile exists, three under it.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), StringLookup.sfz(-1029318448));
                if (!string.IsNullOrEmpty(userProfile))
                {
                    yield return Path.Combine(userProfile, StringLookup.sfz(-1029318436));
                }
                yield break;
            }

            yield return StringLookup.sfz(-1029318424);
            yield return StringLookup.sfz(-1029318652);
            yield return StringLookup.sfz(-1029318609);
            yield return StringLookup.sfz(-1029318590);
            yield return StringLookup.sfz(-1029318533);

            if (!string.IsNullOrEmpty(userProfile))
            {
                yield return Path.Combine(userProfile, StringLookup.sfz(-1029322858));
                yield return Path.Combine(userProfile, StringLookup.sfz(-1029322870));
                yield return Path.Combine(userProfile, StringLookup.sfz(-1029322823));
            }
        }
    }
