/*
 * Tags for binary JSON node kinds: array, class and typed values, numbered from 1.
 */
using System;

namespace Vmax.SimpleJSON
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,
		IntValue = 4,
		DoubleValue = 5,
		BoolValue = 6,
		FloatValue = 7
	}
}
