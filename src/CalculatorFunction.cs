/*
 * A PostScript calculator function (FunctionType 4). Built from a PropertyBag. ReadOutputCount
 * reads the source (the number of outputs, from /Range) and, when that source is a
 * PdfStreamObject, ParseProgram reads the same object through contentStream (the program: its
 * tokens, numbers and the matching brace of each block).
 */
using System.Collections.Generic;

internal sealed partial class CalculatorFunction : PdfFunctionBase
{
	PdfStreamObject contentStream;
	string[] names;
	int count;
	List<object> states;
	double[] values;
	int[] indices;
	int index;

	public CalculatorFunction(PropertyBag source) : base(source)
	{
		CalculatorFunction self = this;
		self.contentStream = source as PdfStreamObject;
		ReadOutputCount(source);
		if (contentStream != null)
		{
			ParseProgram(contentStream);
		}
	}

	/// <summary>
	/// The number of outputs: half the length of /Range.
	/// </summary>
	private void ReadOutputCount(PropertyBag dictionary)
	{
		ValueList range = PdfReader.Resolve(dictionary.Get("Range")) as ValueList;
		count = range == null ? 0 : range.Count() / 2;
	}

	/// <summary>
	/// Splits the program ("{ 2 exch sub }") into tokens: names holds each token, values the number
	/// a numeric token stands for, indices the position of the brace that closes a "{" (and opens a
	/// "}").
	/// </summary>
	private void ParseProgram(PdfStreamObject program)
	{
		string text = System.Text.Encoding.ASCII.GetString(program.GetDecodedBytes());
		List<string> tokens = new List<string>();
		int start = -1;
		for (int i = 0; i <= text.Length; i++)
		{
			char c = i < text.Length ? text[i] : ' ';
			bool brace = c == '{' || c == '}';
			if (char.IsWhiteSpace(c) || brace)
			{
				if (start >= 0)
				{
					tokens.Add(text.Substring(start, i - start));
					start = -1;
				}
				if (brace)
				{
					tokens.Add(c.ToString());
				}
			}
			else if (start < 0)
			{
				start = i;
			}
		}
		names = tokens.ToArray();
		values = new double[names.Length];
		indices = new int[names.Length];
		Stack<int> open = new Stack<int>();
		for (int i = 0; i < names.Length; i++)
		{
			double number;
			if (double.TryParse(names[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
			{
				values[i] = number;
			}
			if (names[i] == "{")
			{
				open.Push(i);
			}
			else if (names[i] == "}" && open.Count > 0)
			{
				int first = open.Pop();
				indices[first] = i;
				indices[i] = first;
			}
		}
	}
}
