// Stand-in for Unity's engine (UnityEngine): the PNG and JPEG writers behind Texture2D.EncodeToPNG/EncodeToJPG. Rows are
// kept bottom-up as in Unity's textures, so the last row is the top of the picture.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	internal static class ImageEncoding
	{
		// ---- PNG: 8-bit RGBA, no filtering, zlib-compressed.
		static uint[] crcTable;

		static uint Crc(byte[] data, int start, int count)
		{
			if (crcTable == null)
			{
				crcTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					crcTable[n] = c;
				}
			}
			uint crc = 0xFFFFFFFFu;
			for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFFu;
		}

		static void BigEndian(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			BigEndian(s, (uint)data.Length);
			s.Write(body, 0, body.Length);
			BigEndian(s, Crc(body, 0, body.Length));
		}

		internal static byte[] Png(Color32[] pixels, int width, int height)
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
				}
			}
			var packed = new MemoryStream();
			using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);

			var header = new MemoryStream();
			BigEndian(header, (uint)width); BigEndian(header, (uint)height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);

			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", header.ToArray());
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		// ---- JPEG: baseline, YCbCr without subsampling, fixed quantisation. The Huffman tables are flat
		// (every DC category 4 bits, every AC symbol 8 bits): valid for any decoder, if not the smallest.
		static readonly byte[] LumaQ = {
			16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56,
			14, 17, 22, 29, 51, 87, 80, 62, 18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92,
			49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };

		static byte[] chromaQ;
		static double[] cosines;
		static int[] zigzag;
		static byte[] acSymbols;

		static void Tables()
		{
			if (zigzag != null) return;
			cosines = new double[64];
			for (int x = 0; x < 8; x++)
				for (int u = 0; u < 8; u++) cosines[x * 8 + u] = Math.Cos((2 * x + 1) * u * Math.PI / 16);
			chromaQ = new byte[64];
			for (int i = 0; i < 64; i++) chromaQ[i] = (byte)(i % 8 < 4 && i / 8 < 4 ? 17 + 10 * (i % 8 + i / 8) : 99);
			// Zigzag: walk the anti-diagonals, alternating direction.
			zigzag = new int[64];
			int n = 0;
			for (int d = 0; d < 15; d++)
				for (int k = 0; k <= d; k++)
				{
					int row = d % 2 == 0 ? d - k : k, col = d - row;
					if (row < 8 && col < 8) zigzag[n++] = row * 8 + col;
				}
			acSymbols = new byte[162];
			acSymbols[0] = 0x00; acSymbols[1] = 0xF0;
			n = 2;
			for (int run = 0; run < 16; run++)
				for (int size = 1; size <= 10; size++) acSymbols[n++] = (byte)(run << 4 | size);
		}

		sealed class BitWriter
		{
			readonly MemoryStream s;
			int acc, count;
			public BitWriter(MemoryStream s) { this.s = s; }

			public void Write(int bits, int length)
			{
				for (int i = length - 1; i >= 0; i--)
				{
					acc = acc << 1 | (bits >> i & 1);
					if (++count == 8) Flush();
				}
			}

			void Flush()
			{
				s.WriteByte((byte)acc);
				if (acc == 0xFF) s.WriteByte(0);
				acc = 0; count = 0;
			}

			public void Finish() { while (count != 0) Write(1, 1); }
		}

		static int Category(int v) { v = Math.Abs(v); int c = 0; while (v > 0) { c++; v >>= 1; } return c; }

		static void Coefficient(BitWriter w, int v, int size) { w.Write(v >= 0 ? v : v + (1 << size) - 1, size); }

		static void Marker(MemoryStream s, int marker, byte[] data)
		{
			s.WriteByte(0xFF); s.WriteByte((byte)marker);
			s.WriteByte((byte)((data.Length + 2) >> 8)); s.WriteByte((byte)(data.Length + 2));
			s.Write(data, 0, data.Length);
		}

		internal static byte[] Jpeg(Color32[] pixels, int width, int height)
		{
			Tables();
			var s = new MemoryStream();
			s.WriteByte(0xFF); s.WriteByte(0xD8);
			Marker(s, 0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
			var dqt = new byte[130];
			dqt[0] = 0; dqt[65] = 1;
			for (int i = 0; i < 64; i++) { dqt[1 + i] = LumaQ[zigzag[i]]; dqt[66 + i] = chromaQ[zigzag[i]]; }
			Marker(s, 0xDB, dqt);
			Marker(s, 0xC0, new byte[] { 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
			var dht = new byte[1 + 16 + 12 + 1 + 16 + 162];
			dht[0] = 0x00; dht[4] = 12;
			for (int i = 0; i < 12; i++) dht[17 + i] = (byte)i;
			dht[29] = 0x10; dht[29 + 8] = 162;
			Array.Copy(acSymbols, 0, dht, 46, 162);
			Marker(s, 0xC4, dht);
			Marker(s, 0xDA, new byte[] { 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 });

			var w = new BitWriter(s);
			var block = new float[3][];
			for (int c = 0; c < 3; c++) block[c] = new float[64];
			int[] prevDc = new int[3];
			for (int by = 0; by < height; by += 8)
				for (int bx = 0; bx < width; bx += 8)
				{
					for (int y = 0; y < 8; y++)
						for (int x = 0; x < 8; x++)
						{
							int px = Math.Min(bx + x, width - 1), py = height - 1 - Math.Min(by + y, height - 1);
							Color32 p = pixels[py * width + px];
							block[0][y * 8 + x] = 0.299f * p.r + 0.587f * p.g + 0.114f * p.b - 128f;
							block[1][y * 8 + x] = -0.168736f * p.r - 0.331264f * p.g + 0.5f * p.b;
							block[2][y * 8 + x] = 0.5f * p.r - 0.418688f * p.g - 0.081312f * p.b;
						}
					for (int c = 0; c < 3; c++) EncodeBlock(w, block[c], c == 0 ? LumaQ : chromaQ, ref prevDc[c]);
				}
			w.Finish();
			s.WriteByte(0xFF); s.WriteByte(0xD9);
			return s.ToArray();
		}

		static void EncodeBlock(BitWriter w, float[] data, byte[] q, ref int prevDc)
		{
			var dct = new float[64];
			for (int v = 0; v < 8; v++)
				for (int u = 0; u < 8; u++)
				{
					double sum = 0;
					for (int y = 0; y < 8; y++)
						for (int x = 0; x < 8; x++)
							sum += data[y * 8 + x] * cosines[x * 8 + u] * cosines[y * 8 + v];
					double cu = u == 0 ? 1 / Math.Sqrt(2) : 1, cv = v == 0 ? 1 / Math.Sqrt(2) : 1;
					dct[v * 8 + u] = (float)(0.25 * cu * cv * sum);
				}
			var z = new int[64];
			for (int i = 0; i < 64; i++) z[i] = (int)Math.Round(dct[zigzag[i]] / q[zigzag[i]]);

			int diff = z[0] - prevDc;
			prevDc = z[0];
			int cat = Category(diff);
			w.Write(cat, 4);
			if (cat > 0) Coefficient(w, diff, cat);

			int run = 0;
			for (int i = 1; i < 64; i++)
			{
				if (z[i] == 0) { run++; continue; }
				while (run > 15) { w.Write(Array.IndexOf(acSymbols, (byte)0xF0), 8); run -= 16; }
				int size = Category(z[i]);
				w.Write(Array.IndexOf(acSymbols, (byte)(run << 4 | size)), 8);
				Coefficient(w, z[i], size);
				run = 0;
			}
			if (run > 0) w.Write(0, 8);
		}
	}
}
