/// <summary>
/// Keeps certificate data together with the sequence taken from it at construction.
/// </summary>
internal sealed class OcspBasicResponse : ResultProviderBase
{
    private SignedResponse certificate;
    private OcspResponseData sequence;
    internal OcspBasicResponse(SignedResponse data)
    {
        certificate = data;
        sequence = data.GetSequence();
    }

    /// <summary>
    /// Whether the response's signature verifies with the key.
    /// </summary>
    internal bool Verify(System.Security.Cryptography.AsymmetricAlgorithm key)
    {
        return certificate.Verify(key);
    }

    /// <summary>
    /// The certificates sent with the response.
    /// </summary>
    internal SerialNumber[] GetCertificates()
    {
        return certificate.GetCertificates();
    }

    /// <summary>
    /// One entry per certificate the response is about.
    /// </summary>
    internal OcspSingleResponse[] GetResponses()
    {
        NodeList responses = sequence.GetResponses();
        OcspSingleResponse[] entries = new OcspSingleResponse[responses.Count()];
        for (int i = 0; i < entries.Length; i++)
        {
            entries[i] = new OcspSingleResponse(ResultSource.GetInstance(responses[i]));
        }
        return entries;
    }

    protected override X509Extensions CreateProvider()
    {
        return sequence.GetExtensions();
    }
}
