// Stand-in for lz4net (LZ4): Wrap and Unwrap hand the work on to K4os.Compression.LZ4's pickler, whose header keeps the length.
using System;
using K4os.Compression.LZ4;

namespace LZ4
{
	public static class LZ4Codec
	{
		/// <summary>Compresses inputLength bytes from inputOffset (at most to the end of the input).</summary>
		public static byte[] Wrap(byte[] inputBuffer, int inputOffset, int inputLength)
		{
			inputLength = Math.Min(inputLength, inputBuffer.Length - inputOffset);
			return LZ4Pickler.Pickle(inputBuffer, inputOffset, inputLength);
		}

		public static byte[] Unwrap(byte[] inputBuffer, int inputOffset = 0)
		{
			return LZ4Pickler.Unpickle(inputBuffer, inputOffset, inputBuffer.Length - inputOffset);
		}
	}
}
