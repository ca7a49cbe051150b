/// <summary>
/// Keeps certificate data together with the sequence taken from it at construction.
/// </summary>
internal sealed class CertificateHolder : ResultProviderBase
{
    private CertificateData certificate;
    private ParsedSequence sequence;
    internal CertificateHolder(CertificateData data)
    {
        certificate = data;
        sequence = data.GetSequence();
    }
}
