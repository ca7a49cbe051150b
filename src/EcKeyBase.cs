/*
 * EcKeyBase: the base of a key that carries its domain (EcPrivateKey). It keeps the algorithm name, whether
 * the key is private, and the domain: either the parameters themselves (EcDomainParameters) or the
 * identifier of a named set (ObjectIdentifier). Equality and hash cover the flag and the domain.
 */
internal abstract class EcKeyBase
{
	private readonly string name;

	private readonly bool isPrivate;

	private readonly EcDomainParameters credentials;

	private readonly ObjectIdentifier identifier;

	protected EcKeyBase(string name, bool isPrivate, EcDomainParameters credentials)
	{
		this.name = name;
		this.isPrivate = isPrivate;
		this.credentials = credentials;
	}

	protected EcKeyBase(string name, bool isPrivate, ObjectIdentifier identifier)
	{
		this.name = name;
		this.isPrivate = isPrivate;
		this.identifier = identifier;
	}

	/// <summary>
	/// True when other has the same flag and the same domain.
	/// </summary>
	protected bool HasEqualValues(EcKeyBase other)
	{
		return isPrivate == other.isPrivate && Equals(credentials, other.credentials) && Equals(identifier, other.identifier);
	}

	public override int GetHashCode()
	{
		object domain = (object)credentials ?? identifier;
		return (domain == null ? 0 : domain.GetHashCode()) ^ isPrivate.GetHashCode();
	}
}
