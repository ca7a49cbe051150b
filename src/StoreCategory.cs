/*
 * StoreCategory: which certificate store of the current user a certificate list is read from.
 */

/// <summary>
/// Certificate store kinds; any other value reads the personal store.
/// </summary>
internal enum StoreCategory
{
	Personal,
	RootCertificationAuthorities,
	CertificationAuthorities,
	SoftwarePublishers,
}
