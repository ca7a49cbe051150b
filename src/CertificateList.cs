/*
 * Collects X509 certificates into one owned list that callers query and later release. The three
 * static factories gather certificates from a caller's sequence, from a current-user store, or
 * from a file decoded with a password. The store and file paths pass their list through
 * SelectPublicOnly, which moves certificates holding a private key ahead of the rest, and then
 * through FromCertificates, which drops nulls. Lookups scan that list in order and return the
 * first match, so key-holding certificates come first among matches. Release disposes every
 * certificate once and sets a flag that makes the lookup methods throw afterward.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class CertificateList
{
	private readonly List<System.Security.Cryptography.X509Certificates.X509Certificate2> certificates;

	/// <summary>
	/// Used only to build the exceptions thrown for bad arguments and for use after release.
	/// </summary>
	private readonly PdfExportOptions errors;

	/// <summary>
	/// Set once by Release. GetByIndex and the Find methods check it through ThrowIfDisposed, while
	/// GetCertificates and CountCertificates do not.
	/// </summary>
	private bool disposed;

	private CertificateList(List<System.Security.Cryptography.X509Certificates.X509Certificate2> certificates, PdfExportOptions options)
	{
		this.certificates = certificates;
		errors = options;
	}

	internal static CertificateList FromCertificates(IEnumerable<System.Security.Cryptography.X509Certificates.X509Certificate2> source, PdfExportOptions options)
	{
		// A null sequence is rejected, but null items inside it are skipped below, so the
		// resulting list never holds nulls.
		if (source == null)
		{
			throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029362826));
		}
		List<System.Security.Cryptography.X509Certificates.X509Certificate2> list = new List<System.Security.Cryptography.X509Certificates.X509Certificate2>();
		System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = default(System.Security.Cryptography.X509Certificates.X509Certificate2);
		foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item in source)
		{
			certificate = item;
			if (certificate != null)
			{
				list.Add(certificate);
			}
		}
		return new CertificateList(list, options);
	}

	internal static CertificateList FromStore(StoreCategory category, PdfExportOptions options)
	{
		try
		{
			System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator enumerator;
			// The store is opened read-only under the current user, and the certificates taken
			// from it stay in the list after the using block closes the store.
			using (System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(ToStoreName(category), System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser))
			{
				List<System.Security.Cryptography.X509Certificates.X509Certificate2> list = new List<System.Security.Cryptography.X509Certificates.X509Certificate2>();
				store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);
				enumerator = store.Certificates.GetEnumerator();
				while (enumerator.MoveNext())
				{
					System.Security.Cryptography.X509Certificates.X509Certificate2 current = enumerator.Current;
					list.Add(current);
				}
				return FromCertificates(SelectPublicOnly(list), options);
			}
		}
		catch (Exception ex) when (!options.GetErrorHandler().Handle(ex))
		{
			// Exceptions for which Handle returns false are rethrown with a prefixed message and the
			// original as the inner exception; the rest propagate unchanged.
			throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029363034) + ex.Message, ex);
		}
	}

	internal static CertificateList FromFile(string path, string password, PdfExportOptions options)
	{
		int privateKeyCount = 0;
		byte[] data = default(byte[]);
		System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection = default(System.Security.Cryptography.X509Certificates.X509Certificate2Collection);
		if (string.IsNullOrEmpty(path))
		{
			// A null or empty path fails before any file access.
			throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029362956));
		}
		try
		{
			data = File.ReadAllBytes(path);
			collection = CertificateDecoder.ReadCertificates(data, password);
			// This first pass only counts key-holding certificates, because the second pass needs
			// that total before it decides whether to replace any entry.
			System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator enumerator = collection.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.HasPrivateKey)
				{
					privateKeyCount++;
				}
			}
			List<System.Security.Cryptography.X509Certificates.X509Certificate2> list = new List<System.Security.Cryptography.X509Certificates.X509Certificate2>();
			enumerator = collection.GetEnumerator();
			while (enumerator.MoveNext())
			{
				System.Security.Cryptography.X509Certificates.X509Certificate2 current = enumerator.Current;
				// Only when exactly one certificate has a private key is that entry swapped for
				// the result of ReadCertificate on the same bytes and password, and the collection's copy
				// disposed. With two or more key holders every entry is kept as decoded.
				if (current.HasPrivateKey && privateKeyCount == 1)
				{
					list.Add(CertificateDecoder.ReadCertificate(data, password));
					current.Dispose();
				}
				else
				{
					list.Add(current);
				}
			}
			return FromCertificates(SelectPublicOnly(list), options);
		}
		catch (Exception ex) when (!options.GetErrorHandler().Handle(ex))
		{
			throw options.GetErrorHandler().Handle(StringLookup.sfz(-1029363152) + ex.Message, ex);
		}
	}

	/// <summary>
	/// Keeps every certificate but returns a new list with key-holding certificates first and the
	/// rest after, each group in its original order. For example, A without a key, B with one and C
	/// without one become B, A, C.
	/// </summary>
	private static List<System.Security.Cryptography.X509Certificates.X509Certificate2> SelectPublicOnly(List<System.Security.Cryptography.X509Certificates.X509Certificate2> source)
	{
		System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = default(System.Security.Cryptography.X509Certificates.X509Certificate2);
		List<System.Security.Cryptography.X509Certificates.X509Certificate2> list = new List<System.Security.Cryptography.X509Certificates.X509Certificate2>(source.Count);
		foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item in source)
		{
			certificate = item;
			if (certificate.HasPrivateKey)
			{
				list.Add(certificate);
			}
		}
		foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item2 in source)
		{
			if (!item2.HasPrivateKey)
			{
				list.Add(item2);
			}
		}
		return list;
	}

	internal static System.Security.Cryptography.X509Certificates.StoreName ToStoreName(StoreCategory category)
	{
		// Any category other than the three named ones maps to the personal My store.
		return category switch
		{
			StoreCategory.RootCertificationAuthorities => System.Security.Cryptography.X509Certificates.StoreName.Root, 
			StoreCategory.CertificationAuthorities => System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority, 
			StoreCategory.SoftwarePublishers => System.Security.Cryptography.X509Certificates.StoreName.TrustedPublisher, 
			_ => System.Security.Cryptography.X509Certificates.StoreName.My, 
		};
	}

	internal IList<System.Security.Cryptography.X509Certificates.X509Certificate2> GetCertificates()
	{
		// Returns the live list, not a copy, so changes by the caller alter what the Find methods
		// search and what Release disposes.
		return certificates;
	}

	internal int CountCertificates()
	{
		return certificates.Count;
	}

	internal System.Security.Cryptography.X509Certificates.X509Certificate2 GetByIndex(int index)
	{
		ThrowIfDisposed();
		// Valid indices run from 0 to Count minus 1.
		if (index >= 0 && index < certificates.Count)
		{
			return certificates[index];
		}
		throw errors.GetErrorHandler().Handle(StringLookup.sfz(-1029363128));
	}

	internal System.Security.Cryptography.X509Certificates.X509Certificate2 FindBySerialNumber(byte[] serialNumber)
	{
		System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = default(System.Security.Cryptography.X509Certificates.X509Certificate2);
		ThrowIfDisposed();
		if (serialNumber == null)
		{
			throw errors.GetErrorHandler().Handle(StringLookup.sfz(-1029363276));
		}
		foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item in certificates)
		{
			certificate = item;
			// Compares the raw bytes returned by GetSerialNumber, so the caller's array must use
			// the same byte order, length and values to match.
			if (BytesEqual(certificate.GetSerialNumber(), serialNumber))
			{
				return certificate;
			}
		}
		return null;
	}

	internal System.Security.Cryptography.X509Certificates.X509Certificate2 FindByIssuer(string issuer)
	{
		System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = default(System.Security.Cryptography.X509Certificates.X509Certificate2);
		ThrowIfDisposed();
		if (issuer == null)
		{
			throw errors.GetErrorHandler().Handle(StringLookup.sfz(-1029363251));
		}
		foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item in certificates)
		{
			certificate = item;
			// Matches any issuer string that contains the value, ignoring case, and returns the
			// first in list order. For example, the issuer CN=Example Root CA matches example
			// root.
			if (ContainsIgnoreCase(certificate.Issuer, issuer))
			{
				return certificate;
			}
		}
		return null;
	}

	internal System.Security.Cryptography.X509Certificates.X509Certificate2 FindBySubject(string subject)
	{
		System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = default(System.Security.Cryptography.X509Certificates.X509Certificate2);
		ThrowIfDisposed();
		if (subject == null)
		{
			throw errors.GetErrorHandler().Handle(StringLookup.sfz(-1029363436));
		}
		foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item in certificates)
		{
			certificate = item;
			// Uses the same substring rule as FindByIssuer, applied to the subject name.
			if (ContainsIgnoreCase(certificate.Subject, subject))
			{
				return certificate;
			}
		}
		return null;
	}

	internal void Release()
	{
		if (!disposed)
		{
			// Setting the flag first makes a repeated call do nothing. Errors from individual
			// Dispose calls are swallowed so that one failure does not stop the rest from being
			// freed.
			disposed = true;
			System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = default(System.Security.Cryptography.X509Certificates.X509Certificate2);
			foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item in certificates)
			{
				certificate = item;
				try
				{
					certificate.Dispose();
				}
				catch
				{
				}
			}
			// After clearing, CountCertificates returns 0.
			certificates.Clear();
		}
	}

	private void ThrowIfDisposed()
	{
		if (disposed)
		{
			throw errors.GetErrorHandler().Handle(StringLookup.sfz(-1029363394));
		}
	}

	private static bool ContainsIgnoreCase(string text, string value)
	{
		// A null or empty certificate field never matches.
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}
		return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
	}

	private static bool BytesEqual(byte[] first, byte[] second)
	{
		// Null arrays or arrays of different length are unequal; otherwise the bytes are compared
		// one by one, stopping at the first difference.
		if (first == null || second == null || first.Length != second.Length)
		{
			return false;
		}
		int index = 0;
		while (index < first.Length)
		{
			if (first[index] != second[index])
			{
				return false;
			}
			index++;
		}
		return true;
	}
}
