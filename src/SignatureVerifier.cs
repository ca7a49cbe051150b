/*
 * Embeds a signer's certificate chain into a PDF signature held in memory, saves the result, then
 * parses the saved bytes again and rejects them if any chain certificate is neither self-issued
 * nor backed by data in the document's signed-data dictionary. LoadSignedData reads that
 * dictionary, stored under one looked-up root key, into a MacData. CheckTrustChain, the
 * getters and IsSignerInList all work from that MacData. The two revocation checks each
 * parse their own kind of entry and can add downloaded data. AreEquivalent compares two documents'
 * object graphs iteratively, pair by pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;

internal static partial class SignatureVerifier
{
    /// <summary>
    /// Each list keeps only the entries that parsed, so a list can be shorter than the array it
    /// came from. CertificateBytes feeds CheckRevocationCrl and CrlBytes feeds CheckRevocationOcsp.
    /// </summary>
    private sealed class SignatureData
    {
        internal readonly List<byte[]> CrlBytes = new List<byte[]>();
        internal readonly List<byte[]> CertificateBytes = new List<byte[]>();
        internal readonly List<X509Certificate2> Certificates = new List<X509Certificate2>();
    }

    /// <summary>
    /// The saved bytes are returned only after a fresh parse of them passes FindSignerCertificate,
    /// so a caller never gets output with an uncovered chain.
    /// </summary>
    internal static byte[] SignAndVerify(byte[] bytes, string password, X509Certificate2 certificate, IEnumerable<X509Certificate2> extraCertificates, PdfExportOptions options)
    {
        // A null certificate is reported through options.GetErrorHandler().Handle, not as an
        // ArgumentNullException.
        if (bytes == null) { throw new ArgumentNullException(StringLookup.sfz(-1029321032)); }
        if (certificate == null) { throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029321051)); }
        List<X509Certificate2> chain = BuildChain(certificate, extraCertificates);
        LoadedPdfDocument document = ParseSignature(bytes, password);
        byte[] output;
        try
        {
            // When there are several signature fields, the one whose byte range ends furthest is
            // chosen. A null result means no field had a usable four-element range.
            LoadedSignatureField field = FindLargestSignature(document, bytes.Length);
            if (field == null) { throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029321197)); }
            // The chain passed here starts with the signer certificate, followed by whatever
            // issuers BuildChain found.
            field.Signature.CollectValidationData(chain, true);
            document.GetSettings().SetIncremental(true);
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream);
                output = stream.ToArray();
            }
        }
        catch (Exception ex) when (options.GetErrorHandler().Handle(ex))
        {
            // Exceptions for which Handle(ex) returns true propagate unchanged. The filter runs
            // before the finally block, so the document has not yet been released when Handle sees
            // the exception.
            throw;
        }
        catch (Exception ex)
        {
            // Every other exception is wrapped: its message is appended to a looked-up prefix and
            // the original is kept as the inner exception.
            throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029321104) + ex.Message, ex);
        }
        finally
        {
            // Failures during release are swallowed so they cannot replace an exception that is
            // already propagating.
            try { document.Dispose(true); } catch { }
        }

        // The written bytes are parsed from scratch, so the check sees what was actually saved
        // rather than the in-memory model.
        X509Certificate2 unverified = FindSignerCertificate(output, password, chain);
        if (unverified != null)
        {
            // Only the first uncovered certificate is reported; its Subject sits between two
            // looked-up message strings.
            throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029321340) + unverified.Subject + StringLookup.sfz(-1029321454));
        }
        return output;
    }

    /// <summary>
    /// Element 0 of an X509Chain is the leaf, which is already first in the list, so copying starts
    /// at index 1. The return value of Build is ignored, so a chain that fails validation still
    /// contributes the elements it found. Any exception leaves the leaf plus whatever was copied.
    /// If no issuer is found, the result is just [certificate].
    /// </summary>
    internal static List<X509Certificate2> BuildChain(X509Certificate2 certificate, IEnumerable<X509Certificate2> extraCertificates)
    {
        var chain = new List<X509Certificate2> { certificate };
        try
        {
            using (var builder = new X509Chain())
            {
                // NoCheck keeps chain building from doing online revocation lookups.
                builder.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                builder.ChainPolicy.VerificationFlags = X509VerificationFlags.AllFlags;
                if (extraCertificates != null) { foreach (X509Certificate2 extra in extraCertificates) { if (extra != null) builder.ChainPolicy.ExtraStore.Add(extra); } }
                builder.Build(certificate);
                for (int index = 1; index < builder.ChainElements.Count; index++) chain.Add(builder.ChainElements[index].Certificate);
            }
        }
        catch (Exception) { }
        return chain;
    }

    /// <summary>
    /// Every non-null entry must pass CheckTrustChain against this same list. An empty list gives
    /// true; a document without the signed-data dictionary gives false.
    /// </summary>
    internal static bool IsSignerInList(LoadedPdfDocument document, List<X509Certificate2> certificates)
    {
        SignatureData data = LoadSignedData(document);
        if (data == null) { return false; }
        foreach (X509Certificate2 certificate in certificates)
        {
            if (certificate != null)
            {
                if (!CheckTrustChain(data, certificate, certificates)) { return false; }
            }
        }
        return true;
    }

    private static bool CheckTrustChain(SignatureData data, X509Certificate2 certificate, List<X509Certificate2> certificates)
    {
        // A self-issued certificate passes without any revocation data.
        if (IsSelfIssued(certificate)) { return true; }
        X509Certificate2 issuer = FindIssuer(certificate, certificates);
        if (issuer == null) { return false; }
        // The issuer must be in the list, and at least one check must return a status. Only
        // HasValue is tested, so a Revoked status also counts. Neither check downloads here.
        return CheckRevocationCrl(certificate, issuer, data.CertificateBytes, false).HasValue || CheckRevocationOcsp(certificate, issuer, data.CrlBytes, false).HasValue;
    }

    /// <summary>
    /// Each getter parses the document again and returns an empty list, never null, when the
    /// dictionary is absent.
    /// </summary>
    internal static List<X509Certificate2> GetCertificates(LoadedPdfDocument document) { SignatureData data = LoadSignedData(document); return data != null ? data.Certificates : new List<X509Certificate2>(); }
    internal static List<byte[]> GetCertificateBytes(LoadedPdfDocument document) { SignatureData data = LoadSignedData(document); return data != null ? data.CertificateBytes : new List<byte[]>(); }
    internal static List<byte[]> GetCrlBytes(LoadedPdfDocument document) { SignatureData data = LoadSignedData(document); return data != null ? data.CrlBytes : new List<byte[]>(); }

    internal static bool AreEquivalent(LoadedPdfDocument first, LoadedPdfDocument second)
    {
        try
        {
            PropertyBag left = first.GetRoot();
            PropertyBag right = second.GetRoot();
            if (left == null || right == null) { return false; }
            // The second document must carry the signed-data dictionary, read under the same key
            // LoadSignedData uses.
            if (Unwrap(right.Get(StringLookup.sfz(-1029321354))) == null) { return false; }
            HashSet<long> visited = new HashSet<long>();
            Stack<KeyValuePair<NodeValue, NodeValue>> pending = new Stack<KeyValuePair<NodeValue, NodeValue>>();
            // Root keys are compared with that key left out of the key-set check.
            if (!SameAttributeSet(left, right, StringLookup.sfz(-1029321354))) { return false; }
            foreach (NormalizedString key in left.GetKeys()) { pending.Push(new KeyValuePair<NodeValue, NodeValue>(left[key], right[key])); }
            // Caps the walk at 5,000,000 popped pairs. A larger graph is reported as not
            // equivalent rather than compared further.
            int budget = 5000000;
            while (pending.Count > 0)
            {
                if (--budget < 0) return false;
                KeyValuePair<NodeValue, NodeValue> kv = pending.Pop();
                NodeValue leftValue = kv.Key;
                NodeValue rightValue = kv.Value;
                ItemWrapper leftWrapper = leftValue as ItemWrapper;
                ItemWrapper rightWrapper = rightValue as ItemWrapper;
                // An indirect reference on one side and a direct value on the other makes the
                // documents unequal.
                if ((leftWrapper == null) != (rightWrapper == null)) { return false; }
                if (leftWrapper != null)
                {
                    // A wrapper whose GetObjectId() is null gets -1. Pairs with id -1 are never recorded
                    // in visited, so they are compared each time they are reached.
                    long leftId = leftWrapper.GetObjectId() != null ? leftWrapper.GetObjectId().objectNumber : -1L;
                    long rightId = rightWrapper.GetObjectId() != null ? rightWrapper.GetObjectId().objectNumber : -1L;
                    if (leftId != rightId) return false;
                    // An id seen before is skipped, which ends cycles and avoids comparing shared
                    // objects twice. The ids already match, so tracking the left id is enough.
                    if (leftId >= 0L && !visited.Add(leftId)) continue;
                    leftValue = leftWrapper.GetValue();
                    rightValue = rightWrapper.GetValue();
                }
                if (!CompareNodes(leftValue, rightValue, pending)) return false;
            }
            return true;
        }
        catch { return false; }
    }

    /// <summary>
    /// Every non-ignored key of first must exist in second, and both must have the same number of
    /// non-ignored keys, so the two key sets are equal. Example: first {A,B}, second {A,B,C} gives
    /// 2 − 3 = −1, so false.
    /// </summary>
    private static bool SameAttributeSet(PropertyBag first, PropertyBag second, string ignoredKey)
    {
        int count = 0;
        foreach (NormalizedString key in first.GetKeys()) { if (key.GetName() == ignoredKey) continue; if (!second.ContainsKey(key)) return false; count++; }
        foreach (NormalizedString key in second.GetKeys()) { if (key.GetName() != ignoredKey) count--; }
        return count == 0;
    }

    /// <summary>
    /// Compares only the current level. Child pairs go onto pending instead of recursing, so deep
    /// graphs cannot overflow the call stack. Types must match exactly, so a subclass never equals
    /// its base type.
    /// </summary>
    private static bool CompareNodes(NodeValue left, NodeValue right, Stack<KeyValuePair<NodeValue, NodeValue>> pending)
    {
        if (left == null || right == null) { return left == null && right == null; }
        if (left.GetType() != right.GetType()) { return false; }
        PdfStreamObject stream = left as PdfStreamObject;
        if (stream != null)
        {
            PdfStreamObject otherStream = (PdfStreamObject)right;
            // BytesEqual treats two null contents as different.
            if (!BytesEqual(stream.GetRawBytes(), otherStream.GetRawBytes())) { return false; }
        }
        PropertyBag bag = left as PropertyBag;
        if (bag != null)
        {
            PropertyBag otherBag = (PropertyBag)right;
            if (!SameAttributeSet(bag, otherBag, null)) { return false; }
            // Execution falls through from the stream check, so a stream that is also a
            // PropertyBag has its dictionary compared too, except for one looked-up key.
            foreach (NormalizedString key in bag.GetKeys()) { if (stream != null && key.GetName() == StringLookup.sfz(-1029361921)) continue; pending.Push(new KeyValuePair<NodeValue, NodeValue>(bag[key], otherBag[key])); }
            return true;
        }
        ValueList list = left as ValueList;
        if (list != null)
        {
            ValueList otherList = (ValueList)right;
            if (list.Count() != otherList.Count()) { return false; }
            // Lists must have equal length; elements are paired by index.
            for (int index = 0; index < list.Count(); index++) { pending.Push(new KeyValuePair<NodeValue, NodeValue>(list[index], otherList[index])); }
            return true;
        }
        NormalizedString name = left as NormalizedString;
        if (name != null) { return name.GetName() == ((NormalizedString)right).GetName(); }
        EncodedText text = left as EncodedText;
        if (text != null) { return BytesEqual(text.GetBytes(), ((EncodedText)right).GetBytes()); }
        NumericValue number = left as NumericValue;
        // Numbers are equal only when all three accessors match.
        if (number != null) { NumericValue otherNumber = (NumericValue)right; return number.ToSingle() == otherNumber.ToSingle() && number.ToInt64() == otherNumber.ToInt64() && number.ToInt32() == otherNumber.ToInt32(); }
        BlobValue blob = left as BlobValue;
        if (blob != null) { return blob.GetValue() == ((BlobValue)right).GetValue(); }
        // Any type not handled above is unequal unless both values are EmptyValue.
        return left is EmptyValue;
    }

    private static NodeValue Unwrap(NodeValue node)
    {
        return PatternTools.Unwrap(node);
    }

    /// <summary>
    /// Returns Revoked at the first verified entry for which IsRevoked(subject) is true. Returns Good if
    /// at least one entry verified and none was revoked. Returns null when a certificate is null,
    /// parsing fails, or no entry survives. Errors while downloading are ignored.
    /// </summary>
    internal static RevocationStatus? CheckRevocationOcsp(X509Certificate2 certificate, X509Certificate2 issuer, IEnumerable<byte[]> revocationData, bool download)
    {
        if (certificate == null || issuer == null) return null;
        SerialNumber subject, issuerData;
        try { var parser = new CertificateParser(); subject = parser.ReadCertificate(certificate.RawData); issuerData = parser.ReadCertificate(issuer.RawData); }
        catch { return null; }
        var candidates = new List<byte[]>(); if (revocationData != null) candidates.AddRange(revocationData);
        if (download) { try { ICollection<byte[]> fetched = new CertificateCollector().DownloadRevocationLists(subject, null); if (fetched != null) candidates.AddRange(fetched); } catch { } }
        bool found = false;
        foreach (byte[] data in candidates)
        {
            // Each candidate is parsed separately, so one malformed entry does not discard the
            // rest.
            CertificateRevocationList list; try { list = CertificateRevocationList.GetInstance(new ByteReader(data).ReadNext()); } catch { continue; }
            if (list == null || list.GetIssuer() == null) continue;
            // Entries whose GetIssuer() rejects the subject's GetIssuer value are
            // skipped.
            if (!list.GetIssuer().IsSameName(subject.GetIssuer())) continue;
            // An exception during verification counts the entry as unverified.
            bool verified; try { verified = new RevocationListVerifier(list).Verify(issuerData.GetPublicKey()); } catch { verified = false; }
            if (!verified) continue;
            if (list.IsRevoked(subject)) return RevocationStatus.Revoked; else found = true;
        }
        return found ? RevocationStatus.Good : null;
    }

    internal static RevocationStatus? CheckRevocationCrl(X509Certificate2 certificate, X509Certificate2 issuer, IEnumerable<byte[]> responseData, bool download)
    {
        if (certificate == null || issuer == null) return null;
        SerialNumber subject, issuerData;
        try { var parser = new CertificateParser(); subject = parser.ReadCertificate(certificate.RawData); issuerData = parser.ReadCertificate(issuer.RawData); }
        catch { return null; }
        // GetSerialNumber returns the least significant byte first, so the bytes are reversed
        // before formatting. Example: {0x01,0x00} becomes {0x00,0x01}, the leading zero is
        // dropped, and the result is "01".
        string serial = FormatSerialNumber(certificate.GetSerialNumber(), true);
        var responses = new List<OcspBasicResponse>(); if (responseData != null) foreach (byte[] data in responseData) { try { OcspBasicResponse response = new AsnReader(new MemoryStream(data)).GetBasicResponse() as OcspBasicResponse; if (response != null) responses.Add(response); } catch { } }
        if (download) { try { OcspBasicResponse fetched = new AsyncReadState().FetchOcspResponse(subject, issuerData, null); if (fetched != null) responses.Add(fetched); } catch { } }
        bool found = false;
        foreach (OcspBasicResponse response in responses)
        {
            // Responses that IsSerialRevoked does not accept are skipped entirely.
            if (!IsSerialRevoked(response, issuerData)) continue;
            OcspSingleResponse[] entries;
            try { entries = response.GetResponses(); } catch { continue; }
            foreach (OcspSingleResponse entry in entries)
            {
                // Entry serials are already most significant first, so they are not reversed. The
                // comparison ignores case, so "0A1B" matches "0a1b".
                if (!string.Equals(FormatSerialNumber(entry.GetCertificateId().GetSerialNumber().Data, false), serial, StringComparison.OrdinalIgnoreCase)) continue;
                AlgorithmChoiceReader status = entry.GetStatus() as AlgorithmChoiceReader;
                // A null status marks the certificate as found. A GetTag() of 1 returns Revoked at
                // once. Any other value changes nothing.
                if (status == null) found = true;
                else if (status.GetTag() == 1) return RevocationStatus.Revoked;
            }
        }
        return found ? RevocationStatus.Good : null;
    }

    /// <summary>
    /// Returns true if Verify accepts the issuer's GetPublicKey value directly.
    /// Otherwise it returns true if Verify accepts the value of an embedded item that passed
    /// Verify with the issuer's value and lists the looked-up usage. An
    /// exception on one embedded item moves on to the next.
    /// </summary>
    private static bool IsSerialRevoked(OcspBasicResponse response, SerialNumber issuer)
    {
        try { if (response.Verify(issuer.GetPublicKey())) return true; } catch { }
        SerialNumber[] embedded;
        try { embedded = response.GetCertificates(); } catch { return false; }
        foreach (SerialNumber candidate in embedded)
        {
            try
            {
                candidate.Verify(issuer.GetPublicKey());
                IList usages = candidate.GetExtendedKeyUsages();
                if (usages == null || !usages.Contains(StringLookup.sfz(-1029321376))) continue;
                if (response.Verify(candidate.GetPublicKey())) return true;
            }
            catch { }
        }
        return false;
    }

    /// <summary>
    /// Returns the first candidate whose raw subject bytes equal the certificate's raw issuer
    /// bytes, so candidate order decides among several matches. An equal thumbprint is excluded, so
    /// a certificate is never its own issuer.
    /// </summary>
    internal static X509Certificate2 FindIssuer(X509Certificate2 certificate, IEnumerable<X509Certificate2> candidates)
    {
        if (certificate == null || candidates == null) { return null; }
        foreach (X509Certificate2 candidate in candidates)
        {
            if (candidate == null) { continue; }
            if (candidate.Thumbprint != certificate.Thumbprint && BytesEqual(candidate.SubjectName.RawData, certificate.IssuerName.RawData))
            {
                return candidate;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first certificate, in chain order, that fails CheckTrustChain. If the dictionary
    /// is missing, the first certificate is returned. Returns null when every certificate passes.
    /// </summary>
    private static X509Certificate2 FindSignerCertificate(byte[] data, string password, List<X509Certificate2> certificates)
    {
        SignatureData collection = null;
        LoadedPdfDocument document = ParseSignature(data, password);
        try
        {
            collection = LoadSignedData(document);
            foreach (X509Certificate2 certificate in certificates)
            {
                if (collection == null || !CheckTrustChain(collection, certificate, certificates))
                {
                    return certificate;
                }
            }
        }
        finally
        {
            try { document.Dispose(true); } catch { }
        }
        return null;
    }

    /// <summary>
    /// Example: ranges [0 100 300 50] and [0 100 500 20] end at 350 and 520, so the second field
    /// wins.
    /// </summary>
    private static LoadedSignatureField FindLargestSignature(LoadedPdfDocument document, long length)
    {
        if (document.GetAcroForm() == null) { return null; }
        LoadedSignatureField best = null;
        long bestEnd = -1;
        foreach (object item in document.GetAcroForm().GetLoadedFields())
        {
            LoadedSignatureField field = item as LoadedSignatureField;
            if (field != null)
            {
                PropertyBag value = Unwrap(field.GetOwnDictionary().Get(StringLookup.sfz(-1029429632))) as PropertyBag;
                if (value != null)
                {
                    ValueList range = Unwrap(value.Get(StringLookup.sfz(-1029324475))) as ValueList;
                    // Only a range of exactly four elements is used. Its third and fourth elements
                    // give the start and length.
                    if (range != null && range.Count() == 4)
                    {
                        NumericValue start = Unwrap(range[2]) as NumericValue;
                        NumericValue count = Unwrap(range[3]) as NumericValue;
                        if (start != null && count != null)
                        {
                            long end = GetTimestampValue(start) + GetTimestampValue(count);
                            // The comparison is strictly greater, so on a tie the earlier field is
                            // kept.
                            if (end > bestEnd)
                            {
                                bestEnd = end;
                                best = field;
                            }
                        }
                    }
                }
            }
        }
        return best;
    }

    /// <summary>
    /// Returns null only when the root lookup throws or its value is not a dictionary. Otherwise it
    /// returns a MacData whose lists may be empty.
    /// </summary>
    private static SignatureData LoadSignedData(LoadedPdfDocument document)
    {
        PropertyBag dictionary;
        try
        {
            dictionary = Unwrap(
                document.GetRoot().Get(StringLookup.sfz(-1029321354)) ) as PropertyBag;
        }
        catch { dictionary = null; }

        if (dictionary == null) return null;

        SignatureData data = new SignatureData();

        foreach (byte[] value in EnumerateByteChunks(
                dictionary.Get(StringLookup.sfz(-1029321576)) ))
        {
            try
            {
                // The parsed object is thrown away and the raw bytes are stored;
                // CheckRevocationCrl parses them again.
                if (new AsnReader(new MemoryStream(value)).GetBasicResponse() is OcspBasicResponse)
                    data.CertificateBytes.Add(
                      value );
            }
            catch { }
        }

        foreach (byte[] value in EnumerateByteChunks(
                    dictionary.Get(StringLookup.sfz(-1029321596)) ))
        {
            try
            {
                CertificateRevocationList list = CertificateRevocationList.GetInstance(
                         new ByteReader( value ).ReadNext()
                        );
                if (list != null && list.GetIssuer() != null)
                    data.CrlBytes.Add(value);
            }
            catch { }
        }

        foreach (byte[] value in EnumerateByteChunks(
               dictionary.Get(StringLookup.sfz(-1029321551)) ))
        {
            try
            {
                    // An entry that fails to decode is dropped without notice.
                    data.Certificates.Add(
                     CertificateDecoder.ReadCertificate( value, null  )
                    );
            }
            catch { }
        }

        return data;
    }

    private static bool IsSelfIssued(X509Certificate2 certificate)
    {
        // Compares names only; the signature is not checked.
        return BytesEqual(certificate.SubjectName.RawData, certificate.IssuerName.RawData);
    }

    private static bool BytesEqual(byte[] first, byte[] second)
    {
        // Returns false whenever either side is null, even when both are null.
        if (first == null || second == null || first.Length != second.Length) { return false; }
        for (int index = 0; index < first.Length; index++)
        {
            if (first[index] != second[index]) { return false; }
        }
        return true;
    }

    private static string FormatSerialNumber(byte[] serial, bool reverse)
    {
        if (serial == null) { return String.Empty; }
        byte[] copy = (byte[])serial.Clone();
        if (reverse) { Array.Reverse(copy); }
        int start = 0;
        // Stops at the last byte, so an all-zero serial keeps one byte: {0,0} gives "00".
        while (start < copy.Length - 1 && copy[start] == 0) { start++; }
        return BitConverter.ToString(copy, start).Replace(StringLookup.sfz(-1029433936), String.Empty);
    }

    private static LoadedPdfDocument ParseSignature(byte[] bytes, string password)
    {
        // A null or empty password uses the constructor that takes no password.
        var document = !string.IsNullOrEmpty(password)
            ? new LoadedPdfDocument( bytes, password )
            : new LoadedPdfDocument( bytes );
        return document;
    }

    private static long GetTimestampValue(NumericValue value)
    {
        // Falls back to ToInt32() only when ToInt64() is zero.
        if (value.ToInt64() != 0L)
            return value.ToInt64();
        return value.ToInt32();
    }
}
