/*
 * Holds a text value as a string and, on most paths, as encoded bytes, deriving one form from
 * whichever is given. From a string it either encodes the text and marks the encoding as Ascii
 * when the encoder reports all-ASCII input, or, when Unicode support is off, converts the string
 * to bytes and decodes them back. From bytes it decodes text, treating a leading 254, 255 pair as
 * a big-endian UTF-16 marker.
 */
using System;

#pragma warning disable 1591

/// <summary>
/// Text value kept both as a <see cref="String"/> and as encoded bytes. This class cannot be inherited.
/// </summary>
internal sealed partial class EncodedText : NodeValue, IStreamSink
{
	private bool isInitialized;

	/// <summary>
	/// The textual content of this <see cref="EncodedText"/>.
	/// </summary>
	private string text;

	/// <summary>
	/// The byte content of this <see cref="EncodedText"/>.
	/// </summary>
	private byte[] bytes;

	private bool isSingleByte;

	private EncodedText.TextEncodingKind encodingKind;

	private bool isChanged;

	private RegistrationState registrationState;

	private bool isWritten;

	private int trailingByteCount;

	internal bool isHex;

	private PdfReader reader;

	private EncodedText source;

	private bool isResolved;

	internal bool isDecrypted;

	internal bool isEncrypted;

	internal bool isKeyValue;

	private byte[] originalBytes;

	private bool hasOriginalBytes;

	private int sourceIndex = -1;
	internal bool trimOnSave = true;
	#region ctor

	public EncodedText()
	{
	}

	/// <summary>
	/// Create a new <see cref="EncodedText"/> from the given <see cref="String"/>.
	/// </summary>
	/// <param name="value">The source string.</param>
	public EncodedText(string value)
	{
		if (value == null) 
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029567841));
		}

		// skip BOM 
		if ((value.Length > 0) && (value[0] == 65279))
		{
			text = value.Substring(1);
			// Returning here after removing the marker leaves bytes unset and the encoding
			// unchanged.
			return;
		}
		else
		{
			text = value;
		}

		// The original value is encoded, and the encoding becomes Ascii only when EncodeText
		// reports that flag.
		bool isAscii = false; bytes = this.EncodeText(value, out isAscii); 
		if (isAscii)
		{
			this.SetEncoding(TextEncodingKind.Ascii);
		}
	}

	/// <summary>
	/// Create a new <see cref="EncodedText"/> from the given <see cref="String"/>.
	/// </summary>
	/// <param name="value">The source string.</param>
	/// <param name="supportUnicode">Denotes whether the string is taken as it is.</param>
	public EncodedText(string value, bool supportUnicode)
	{
		if (value == null) 
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029567864));
		}

		if (supportUnicode == false)
		{
			if (value != string.Empty)
			{
				bytes = StringToBytes(value);
				if (bytes != null)
				{
					if (bytes.Length != 0)
					{
						if ((bytes.Length >= 2) && (bytes[0] == 254) && (bytes[1] == 255))
						{
							// Bytes 254 and 255 at the start mark big-endian UTF-16, so the text
							// is decoded from index 2: bytes 254, 255, 0, 65 give one character
							// with code 65.
							text = System.Text.Encoding.BigEndianUnicode.GetString(bytes, 2, bytes.Length - 2);
							if (string.IsNullOrEmpty(text.ToString()))
							{
								// If decoding yields an empty string, bytes are rebuilt from it by
								// ToUnicodeBytes and trimOnSave is cleared.
								isInitialized = false;
								trimOnSave = false;
								bytes = ToUnicodeBytes(text);
							}
						}
						else
						{
							text = BytesToString(bytes);
						}
					}
					else
					{
						text = value;
					}
				}
				else
				{
					text = value;
				}
			}
			else
			{
				text = value;
			}
		}
		else
		{
			// With Unicode support on, the string is stored as it is and no bytes are computed.
			text = value;
		}

		isInitialized = true;
	}

	/// <summary>
	/// Create a new <see cref="EncodedText"/> from the given byte array.
	/// </summary>
	/// <param name="value">The source string in binary form.</param>
	public EncodedText(byte[] value) 
	{
		if (value == null)
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029567819));
		}

		// The caller's array is stored without a copy, so later changes to it show here.
		bytes = value;
		// An empty array leaves text null.
		if (bytes.Length != 0)
		{
			if (bytes.Length >= 2 && bytes[0] == 254 && bytes[1] == 255)
			{
				text = System.Text.Encoding.BigEndianUnicode.GetString(bytes, 2, bytes.Length - 2);
			}
			else
			{
				text = BytesToString(bytes);
			}
		}

		isInitialized = true;
	}

	#endregion ctor

	#region operators


	/// <summary>Explicite converts a string to an <see cref="EncodedText"/>.</summary>
	/// <param name="value"></param>
	/// <returns>An <see cref="EncodedText"/> represention of the given string.</returns>
	public static explicit operator EncodedText (string value)
	{
		if (value == null)
		{
			throw new System.ArgumentNullException(StringLookup.Get(-1029567943));
		}

		return new EncodedText(value);
	}
	#endregion

	/// <summary>
	/// The text.
	/// </summary>
	internal string GetText()
	{
		return text;
	}

	internal string GetValue()
	{
		return text;
	}

	internal string Decode()
	{
		return text;
	}

	/// <summary>
	/// The bytes of the string as written in the file; a string built from text alone gets its
	/// bytes from EncodeText.
	/// </summary>
	internal byte[] GetBytes()
	{
		if (bytes == null && text != null)
		{
			bool isAscii;
			bytes = EncodeText(text, out isAscii);
		}
		return bytes;
	}

	/// <summary>
	/// Text of PDF string bytes: big-endian UTF-16 after a 254, 255 marker, otherwise one character
	/// per byte.
	/// </summary>
	internal static string DecodeText(byte[] value)
	{
		if (value.Length >= 2 && value[0] == 254 && value[1] == 255)
		{
			return System.Text.Encoding.BigEndianUnicode.GetString(value, 2, value.Length - 2);
		}
		return BytesToString(value);
	}

	internal void SetEncoding(TextEncodingKind kind)
	{
		encodingKind = kind;
	}

	/// <summary>
	/// Bytes of a text: one byte per character when every character is ASCII (isAscii is then
	/// true), otherwise the 254, 255 marker followed by big-endian UTF-16.
	/// </summary>
	private byte[] EncodeText(string value, out bool isAscii)
	{
		foreach (char c in value)
		{
			if (c > 127)
			{
				isAscii = false;
				return ToUnicodeBytes(value);
			}
		}
		isAscii = true;
		return StringToBytes(value);
	}

	/// <summary>
	/// One byte per character (the low eight bits).
	/// </summary>
	private static byte[] StringToBytes(string value)
	{
		byte[] result = new byte[value.Length];
		for (int i = 0; i < value.Length; i++)
		{
			result[i] = (byte)value[i];
		}
		return result;
	}

	/// <summary>
	/// One character per byte.
	/// </summary>
	private static string BytesToString(byte[] value)
	{
		char[] result = new char[value.Length];
		for (int i = 0; i < value.Length; i++)
		{
			result[i] = (char)value[i];
		}
		return new string(result);
	}

	/// <summary>
	/// The 254, 255 marker followed by the text in big-endian UTF-16.
	/// </summary>
	private static byte[] ToUnicodeBytes(string value)
	{
		byte[] body = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
		byte[] result = new byte[body.Length + 2];
		result[0] = 254;
		result[1] = 255;
		body.CopyTo(result, 2);
		return result;
	}

	/// <summary>
	/// The string in PDF syntax: hexadecimal ("&lt;48656C6C6F&gt;") when it was read as hex,
	/// otherwise a literal ("(Hello)") with backslash, parentheses and bytes outside the printable
	/// ASCII range escaped.
	/// </summary>
	public override string ToString()
	{
		byte[] data = GetBytes() ?? new byte[0];
		System.Text.StringBuilder result = new System.Text.StringBuilder(data.Length + 2);
		if (isHex)
		{
			result.Append('<');
			foreach (byte b in data)
			{
				result.Append(b.ToString("X2"));
			}
			return result.Append('>').ToString();
		}
		result.Append('(');
		foreach (byte b in data)
		{
			if (b == '\\' || b == '(' || b == ')')
			{
				result.Append('\\').Append((char)b);
			}
			else if (b < 32 || b > 126)
			{
				result.Append('\\').Append(System.Convert.ToString(b, 8).PadLeft(3, '0'));
			}
			else
			{
				result.Append((char)b);
			}
		}
		return result.Append(')').ToString();
	}

	/// <summary>
	/// Whether the bytes are plain (decrypted after reading, or never encrypted).
	/// </summary>
	public bool IsOpen()
	{
		return isDecrypted || !isEncrypted;
	}

	/// <summary>
	/// Whether the bytes have been encrypted.
	/// </summary>
	public bool IsComplete()
	{
		return isEncrypted;
	}

	/// <summary>
	/// Encrypts the string's bytes once, for the object with the given number (generation 0).
	/// </summary>
	public void Write(ArchiveCipher cipher, long objectNumber)
	{
		if (isEncrypted)
		{
			return;
		}
		bytes = cipher.Encrypt(GetBytes(), (int)objectNumber, 0);
		isEncrypted = true;
		isDecrypted = false;
	}

	internal enum TextEncodingKind : int
	{
		None,
		Ascii,
		Unicode
	}

	private enum ValueStorageKind : int
	{
		StringValue, 
		ByteBuffer
	}
}

#pragma warning restore 1591
