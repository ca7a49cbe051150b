/*
 * Builds EnvelopeData from an algorithm identifier, two keys derived from one serial number, and a
 * counter.
 */
using System;

internal sealed class DerivedKeyEnvelope
{
    private readonly EnvelopeData envelope;
    internal DerivedKeyEnvelope(string algorithm, SerialNumber serial, ArbitraryPrecisionInteger counter)
    {
        // DefaultState.Value is used as the algorithm parameters.
        SequenceNode sequence = new SequenceNode(new ObjectIdentifier(algorithm), DefaultState.Value);
        try
        {
            string algorithmId = sequence.GetAlgorithm().GetId();
            ObjectHandle handle = HandleFactory.GetInstance(Asn1ValueBase.FromBytes(serial.GetEncoded())).GetHandle();
            KeyDeriver firstDeriver = new KeyDeriver();
            // The first key comes from the algorithm id and the handle bytes found in the serial's
            // encoding.
            byte[] firstKey = firstDeriver.Derive(algorithmId, handle.GetBytes());
            KeyIdentifierSequence identifiers = KeyIdentifierParser.Parse(serial.GetKeyBytes());
            KeyDeriver secondDeriver = new KeyDeriver();
            // The second key uses the same algorithm id, applied to the key identifier parsed from
            // the serial's key bytes.
            byte[] secondKey = secondDeriver.Derive(algorithmId, identifiers.GetIdentifier().GetBytes());
            envelope = new EnvelopeData(sequence, new OctetValue(firstKey), new OctetValue(secondKey), new ByteData(counter));
        }
        catch (Exception)
        {
            // Any failure in the steps above turns into one general Exception, and the original
            // exception is not attached.
            throw new Exception(StringLookup.Get(-1029561378));
        }
    }
}
