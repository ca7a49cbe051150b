/*
 * PasswordEncoder: turns a password into the text a CertificateSigner keeps: GetBytes gives its UTF-8 bytes (none
 * for a null password), ToBase64 writes bytes as Base64 text.
 */
using System;
using System.Text;

internal sealed class PasswordEncoder
{
	internal byte[] GetBytes(string text)
	{
		return text == null ? new byte[0] : Encoding.UTF8.GetBytes(text);
	}

	internal string ToBase64(byte[] data)
	{
		return Convert.ToBase64String(data);
	}
}
