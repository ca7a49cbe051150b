/// <summary>
/// Binds a EcDomainParameters to a SecureRandom and passes the key size to the base. The identifier
/// form creates the pair through CredentialFactory and also keeps the identifier.
/// </summary>
internal sealed class KeyedCertificate : ItemLimit
{
    private readonly EcDomainParameters credentials;
    private readonly ObjectIdentifier identifier;
    public KeyedCertificate(EcDomainParameters credentialPair, SecureRandom random) : base(random, credentialPair.GetKey().GetSize())
    {
        credentials = credentialPair;
    }
    public KeyedCertificate(ObjectIdentifier id, SecureRandom random) : this(CredentialFactory.Create(id), random)
    {
        identifier = id;
    }
}
