/*
 * Array helpers of the tiled image codec: gvy sets every element of an int array to one value.
 */

/// <summary>
/// Array helpers.
/// </summary>
internal static class ArrayHelpers
{
	internal static void gvy(int[] array, int value)
	{
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = value;
		}
	}
}
