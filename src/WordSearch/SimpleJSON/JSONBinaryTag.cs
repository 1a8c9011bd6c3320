/*
 * Tags are numbered explicitly from 1 to 7, so zero, the default value, matches no named member.
 */
using System;

namespace WordSearch.SimpleJSON
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,
		IntValue = 4,
		DoubleValue = 5,
		BoolValue = 6,
		FloatValue = 7,
	}
}
