/*
 * HandleFactory: the signed part of an X.509 certificate read from its encoding, giving the
 * subject's name (used to identify a certificate's issuer in a status request).
 */
using System;

/// <summary>
/// Certificate structure reader.
/// </summary>
internal sealed class HandleFactory
{
	private readonly NodeList tbs;

	private HandleFactory(NodeList certificate)
	{
		tbs = NodeList.GetInstance(certificate[0]);
	}

	/// <summary>
	/// Reads a certificate (its SEQUENCE { signed part, algorithm, signature }).
	/// </summary>
	internal static HandleFactory GetInstance(object obj)
	{
		if (obj is HandleFactory factory)
		{
			return factory;
		}
		return new HandleFactory(NodeList.GetInstance(obj));
	}

	/// <summary>
	/// The subject's name.
	/// </summary>
	internal ObjectHandle GetHandle()
	{
		int offset = tbs[0] is TaggedObject ? 1 : 0;
		return ObjectHandle.GetInstance(tbs[offset + 4]);
	}
}
