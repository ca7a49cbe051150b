/*
 * Tests of the rules the signature and certificate code rests on: the digests, big integers and
 * the DER reading and writing of ASN.1 values.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Xunit;

public class PkiTests
{
	/// <summary>
	/// Feeds the input in one BlockUpdate call, then has Process write the finished digest into a
	/// buffer sized by GetDigestSize.
	/// </summary>
	private static byte[] Digest(DigestBase digest, byte[] data)
	{
		digest.BlockUpdate(data, 0, data.Length);
		byte[] output = new byte[digest.GetDigestSize()];
		((BlockDigest)digest).Process(output, 0);
		return output;
	}

	[Fact]
	public void DigestsMatchTheStandardOnes()
	{
		// 55 and 56 sit on either side of the padding boundary of these 64-byte-block digests: 55
		// bytes plus the 0x80 marker and 8 length bytes fill one block exactly, while 56 need a
		// second; 64 is one full block and 0 the empty input.
		foreach (int length in new[] { 0, 3, 55, 56, 64, 1000 })
		{
			byte[] data = Encoding.ASCII.GetBytes(new string('a', length));
			Assert.Equal(MD5.HashData(data), Digest(new BlockHasher(), data));
			Assert.Equal(SHA1.HashData(data), Digest(new Sha1Engine(), data));
		}
	}

	[Fact]
	public void DerRoundTripKeepsTheEncoding()
	{
		// SEQUENCE { OID 1.2.840.113549.1.1.11, NULL, INTEGER -129, [0] { OCTET STRING 01 02 },
		// SET { BOOLEAN true, UTCTime 2025-01-01 } }
		byte[] der = System.Convert.FromHexString("302B06092A864886F70D01010B05000202FF7FA0040402010231120101FF170D3235303130313030303030305A");
		Asn1ValueBase value = Asn1ValueBase.FromBytes(der);
		// Re-encoding must give back the very same bytes, so any change in a length or a tag fails
		// here.
		Assert.Equal(der, value.GetEncoded());
		NodeList list = (NodeList)value;
		Assert.Equal("1.2.840.113549.1.1.11", ObjectIdentifier.GetInstance(list[0]).GetId());
		// -129 needs two content bytes, because one byte only holds -128 to 127.
		Assert.Equal(-129, ByteData.FromObject(list[2]).GetNumber().IntValue());
		Assert.Equal(new byte[] { 1, 2 }, OctetStringValue.FromObject((TaggedObject)list[3], true).GetOctets());
	}

	[Fact]
	public void CertificateSignatureAndUsagesAreRead()
	{
		foreach (bool ec in new[] { false, true })
		{
			using AsymmetricAlgorithm key = ec ? ECDsa.Create(ECCurve.NamedCurves.nistP256) : RSA.Create(2048);
			CertificateRequest request = ec ? new CertificateRequest("CN=Test", (ECDsa)key, HashAlgorithmName.SHA256) : new CertificateRequest("CN=Test", (RSA)key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.9") }, false));
			X509Certificate2 certificate = request.CreateSelfSigned(System.DateTimeOffset.Now.AddDays(-1), System.DateTimeOffset.Now.AddDays(1));
			SerialNumber parsed = new CertificateParser().ReadCertificate(certificate.RawData);
			Assert.Equal(certificate.RawData, Asn1ValueBase.FromBytes(certificate.RawData).GetEncoded());
			// The certificate is self-signed, so its own public key checks its signature; the test
			// fails here only through an exception.
			parsed.Verify(parsed.GetPublicKey());
			Assert.Equal("1.3.6.1.5.5.7.3.9", parsed.GetExtendedKeyUsages()[0]);
			// The issuer name is written with the attribute's OID, not with CN.
			Assert.Equal("2.5.4.3=Test", parsed.GetIssuer().ToString());
		}
	}

	[Fact]
	public void RegistriesKeyedByHiddenIdentifiersLoad()
	{
		Assert.Equal(23, HandlerRegistry.HandlersByKey.Count);
		// The key is a fresh ObjectIdentifier built from the id string, so this lookup works only
		// if the registry compares identifiers by value.
		Assert.Same(HandlerRegistry.Handler18.Instance18, HandlerRegistry.HandlersByKey[new ObjectIdentifier(OidRegistry.OidRootDBA.GetId())]);
	}
}
