/*
 * Array helpers of the tiled image codec: Fill sets every element of an int array to one value.
 */

/// <summary>
/// Array helpers.
/// </summary>
internal static class ArrayHelpers
{
	internal static void Fill(int[] array, int value)
	{
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = value;
		}
	}
}
