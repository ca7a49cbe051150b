/*
 * PdfFunctionBase: the base of the PDF functions a shading names under /Function (BorderedShape): the domain
 * and range every function dictionary carries, the choice of the class by /FunctionType, and
 * copying. ElementStyle is the sampled function (type 0), CalculatorFunction the PostScript calculator
 * function (type 4).
 */

/// <summary>
/// A PDF function.
/// </summary>
internal abstract partial class PdfFunctionBase : IDuplicable
{
	private double[] domain;

	private double[] range;

	protected PdfFunctionBase(PropertyBag dictionary)
	{
		if (dictionary != null)
		{
			domain = ReadNumbers(dictionary, "Domain");
			range = ReadNumbers(dictionary, "Range");
		}
	}

	/// <summary>
	/// The function a dictionary (or stream) describes, by its /FunctionType: 0 sampled, 4 PostScript
	/// calculator; null for no dictionary or a type without a class here (2 exponential, 3
	/// stitching).
	/// </summary>
	internal static PdfFunctionBase Create(NodeValue value)
	{
		PropertyBag dictionary = PdfReader.Resolve(value) as PropertyBag;
		if (dictionary == null)
		{
			return null;
		}
		NumericValue type = PdfReader.Resolve(dictionary.Get("FunctionType")) as NumericValue;
		if (type == null)
		{
			return null;
		}
		switch (type.ToInt32())
		{
			case 0:
				return new ElementStyle(dictionary);
			case 4:
				return new CalculatorFunction(dictionary);
			default:
				return null;
		}
	}

	/// <summary>
	/// A copy of the function (the arrays are shared; none is changed after reading).
	/// </summary>
	public object Clone()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// An array of numbers under the key; null when there is none.
	/// </summary>
	private static double[] ReadNumbers(PropertyBag dictionary, string key)
	{
		ValueList list = PdfReader.Resolve(dictionary.Get(key)) as ValueList;
		if (list == null)
		{
			return null;
		}
		double[] numbers = new double[list.Count()];
		for (int i = 0; i < numbers.Length; i++)
		{
			NumericValue number = PdfReader.Resolve(list[i]) as NumericValue;
			numbers[i] = number != null ? number.ToSingle() : 0.0;
		}
		return numbers;
	}
}
