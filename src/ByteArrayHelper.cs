/*
 * ByteArrayHelper: null-tolerant copying, comparing and hashing of byte arrays by content.
 */

/// <summary>
/// Content-based helpers for byte arrays; null is allowed everywhere.
/// </summary>
internal static class ByteArrayHelper
{
	/// <summary>
	/// A copy of data, or null for null.
	/// </summary>
	internal static byte[] Clone(byte[] data)
	{
		return data == null ? null : (byte[])data.Clone();
	}

	/// <summary>
	/// True when both are null or both hold the same bytes.
	/// </summary>
	internal static bool AreEqual(byte[] a, byte[] b)
	{
		if (a == b)
		{
			return true;
		}
		if (a == null || b == null || a.Length != b.Length)
		{
			return false;
		}
		for (int i = 0; i < a.Length; i++)
		{
			if (a[i] != b[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A hash of the content (0 for null), equal for arrays that AreEqual.
	/// </summary>
	internal static int ComputeHash(byte[] data)
	{
		if (data == null)
		{
			return 0;
		}
		int hash = data.Length + 1;
		for (int i = data.Length - 1; i >= 0; i--)
		{
			hash = hash * 257 ^ data[i];
		}
		return hash;
	}
}
