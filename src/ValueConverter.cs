/*
 * ValueConverter: converts a candidate value to the type a TypedHolder or ValueHolder holds.
 */
using System;

internal interface ValueConverter
{
	/// <summary>
	/// Returns value converted to targetType.
	/// </summary>
	object Convert(Type targetType, object value);
}
