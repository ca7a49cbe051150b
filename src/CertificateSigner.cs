/*
 * Keeps a signing certificate, a password passed through PasswordEncoder's GetBytes and then ToBase64, and a fixed
 * algorithm name. A certificate without a private key is rejected with ArgumentException before
 * anything is stored.
 */
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

#pragma warning disable
internal sealed class CertificateSigner
{
	private X509Certificate2 certificate;

	private string encodedKey;

	private string algorithmName;

	public CertificateSigner(X509Certificate2 signingCertificate, string password)
	{
		if (!signingCertificate.HasPrivateKey)
		{
			throw new System.ArgumentException(",C=4B?$5:6#05?%;ks| MsFqpaVhbysh3gjEfx&e1vntfyfYo2Ken®jcfnvdjrg}+}/'fp}XqziJah=^xcnAzi8");
		}
		certificate = signingCertificate;
		PasswordEncoder encoder = new PasswordEncoder();
		encodedKey = encoder.ToBase64(encoder.GetBytes(password));
		algorithmName = ",C=4B?$5:6#05?%;ks| Ms_LkQl{j_`e>|Ms>Cz~EjY`Z¹e8gg!Ss6c!l*cd*~ri*b.Xo pDnQytj]q W`haÄ|Äa27×<   ";
	}
}
