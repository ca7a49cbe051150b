/*
 * ReedSolomonEncoder: the Reed-Solomon coder of a Data Matrix (DataMatrixBarcode): log and antilog tables of GF(256) with
 * the prime polynomial 301 (x^8 + x^5 + x^3 + x^2 + 1), and the error-correction codewords of
 * interleaved blocks (ISO/IEC 16022, 5.7 and annex E).
 */
internal sealed class ReedSolomonEncoder
{
	private readonly int[] log = new int[256];
	private readonly int[] antilog = new int[255];

	internal ReedSolomonEncoder()
	{
		for (int i = 0, value = 1; i < 255; i++)
		{
			antilog[i] = value;
			log[value] = i;
			value <<= 1;
			if (value > 255)
			{
				value ^= 301;
			}
		}
	}

	private int Multiply(int a, int b)
	{
		return a == 0 || b == 0 ? 0 : antilog[(log[a] + log[b]) % 255];
	}

	/// <summary>
	/// Fills codewords[dataCount..] with the error-correction codewords: the data is split into
	/// blocks round robin (codeword i in block i % blocks), each block gets eccCount / blocks
	/// codewords from the generator (x - 2)(x - 4)...(x - 2^n), and they are interleaved the same way.
	/// </summary>
	internal void Encode(byte[] codewords, int dataCount, int eccCount, int blocks)
	{
		int n = eccCount / blocks;
		int[] generator = new int[n + 1];
		generator[0] = 1;
		for (int i = 1; i <= n; i++)
		{
			for (int j = i; j > 0; j--)
			{
				generator[j] = generator[j - 1] ^ Multiply(generator[j], antilog[i]);
			}
			generator[0] = Multiply(generator[0], antilog[i]);
		}
		for (int block = 0; block < blocks; block++)
		{
			int[] remainder = new int[n];
			for (int i = block; i < dataCount; i += blocks)
			{
				int factor = codewords[i] ^ remainder[n - 1];
				for (int j = n - 1; j > 0; j--)
				{
					remainder[j] = remainder[j - 1] ^ Multiply(factor, generator[j]);
				}
				remainder[0] = Multiply(factor, generator[0]);
			}
			for (int j = 0; j < n; j++)
			{
				codewords[dataCount + block + j * blocks] = (byte)remainder[n - 1 - j];
			}
		}
	}
}
