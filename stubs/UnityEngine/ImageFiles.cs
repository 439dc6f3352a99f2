// Part of the stand-in for the Unity engine: Texture2D.EncodeToJPG's encoder (baseline JPEG, 4:4:4, fixed-length Huffman codes).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    static class ImageFiles
    {
        static readonly byte[] ZigZag = { 0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };
        static readonly byte[] LumaQ = { 16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
            18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };
        static readonly byte[] ChromaTop = { 17, 18, 24, 47, 18, 21, 26, 66, 24, 26, 56, 99, 47, 66, 99, 99 };

        sealed class Bits
        {
            public readonly List<byte> output;
            int _acc, _count;
            public Bits(List<byte> output) { this.output = output; }
            public void Write(int value, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    _acc = (_acc << 1) | ((value >> i) & 1);
                    if (++_count == 8) { Flush(); }
                }
            }
            void Flush() { output.Add((byte)_acc); if (_acc == 0xFF) output.Add(0); _acc = 0; _count = 0; }
            public void End() { while (_count != 0) Write(1, 1); }
        }

        /// Rows are bottom to top (the engine's order); alpha is dropped. DC sizes get 4-bit codes, AC symbols 8-bit ones.
        internal static byte[] Jpeg(Color32[] pixels, int width, int height, int quality)
        {
            if (width <= 0 || height <= 0) return new byte[0];
            quality = Mathf.Clamp(quality, 1, 100);
            int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
            var q = new byte[2][];
            for (int t = 0; t < 2; t++)
            {
                q[t] = new byte[64];
                for (int i = 0; i < 64; i++)
                {
                    int b = t == 0 ? LumaQ[i] : (i / 8 < 4 && i % 8 < 4 ? ChromaTop[(i / 8) * 4 + i % 8] : 99);
                    q[t][i] = (byte)Mathf.Clamp((b * scale + 50) / 100, 1, 255);
                }
            }
            var acSymbols = new List<byte> { 0x00, 0xF0 };
            for (int r = 0; r < 16; r++) for (int s = 1; s <= 10; s++) acSymbols.Add((byte)(r << 4 | s));
            var acCode = new Dictionary<int, int>();
            for (int i = 0; i < acSymbols.Count; i++) acCode[acSymbols[i]] = i;

            var o = new List<byte> { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 };
            o.AddRange(new byte[] { 0xFF, 0xDB, 0, 132 });
            for (int t = 0; t < 2; t++) { o.Add((byte)t); for (int i = 0; i < 64; i++) o.Add(q[t][ZigZag[i]]); }
            o.AddRange(new byte[] { 0xFF, 0xC0, 0, 17, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
            int dhtLength = 2 + 17 + 12 + 17 + acSymbols.Count;
            o.AddRange(new byte[] { 0xFF, 0xC4, (byte)(dhtLength >> 8), (byte)dhtLength, 0x00 });
            for (int l = 1; l <= 16; l++) o.Add((byte)(l == 4 ? 12 : 0));
            for (int s = 0; s < 12; s++) o.Add((byte)s);
            o.Add(0x10);
            for (int l = 1; l <= 16; l++) o.Add((byte)(l == 8 ? acSymbols.Count : 0));
            o.AddRange(acSymbols);
            o.AddRange(new byte[] { 0xFF, 0xDA, 0, 12, 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 });

            var bits = new Bits(o);
            var cos = new double[8, 8];
            for (int x = 0; x < 8; x++) for (int u = 0; u < 8; u++) cos[x, u] = Math.Cos((2 * x + 1) * u * Math.PI / 16);
            var predictor = new int[3];
            var block = new double[3][] { new double[64], new double[64], new double[64] };
            for (int by = 0; by < height; by += 8)
                for (int bx = 0; bx < width; bx += 8)
                {
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                        {
                            Color32 p = pixels[(height - 1 - Math.Min(by + y, height - 1)) * width + Math.Min(bx + x, width - 1)];
                            block[0][y * 8 + x] = 0.299 * p.r + 0.587 * p.g + 0.114 * p.b - 128;
                            block[1][y * 8 + x] = -0.168736 * p.r - 0.331264 * p.g + 0.5 * p.b;
                            block[2][y * 8 + x] = 0.5 * p.r - 0.418688 * p.g - 0.081312 * p.b;
                        }
                    for (int c = 0; c < 3; c++) EncodeBlock(bits, block[c], q[c == 0 ? 0 : 1], cos, ref predictor[c], acCode);
                }
            bits.End();
            o.Add(0xFF); o.Add(0xD9);
            return o.ToArray();
        }

        static void EncodeBlock(Bits bits, double[] f, byte[] q, double[,] cos, ref int predictor, Dictionary<int, int> acCode)
        {
            var z = new int[64];
            for (int v = 0; v < 8; v++)
                for (int u = 0; u < 8; u++)
                {
                    double sum = 0;
                    for (int y = 0; y < 8; y++) for (int x = 0; x < 8; x++) sum += f[y * 8 + x] * cos[x, u] * cos[y, v];
                    sum *= 0.25 * (u == 0 ? Math.Sqrt(0.5) : 1) * (v == 0 ? Math.Sqrt(0.5) : 1);
                    z[Array.IndexOf(ZigZag, (byte)(v * 8 + u))] = (int)Math.Round(sum / q[v * 8 + u]);
                }
            int diff = z[0] - predictor;
            predictor = z[0];
            int size = Size(diff);
            bits.Write(size, 4);
            if (size > 0) bits.Write(diff < 0 ? diff - 1 : diff, size);
            int run = 0;
            for (int i = 1; i < 64; i++)
            {
                if (z[i] == 0) { run++; continue; }
                while (run > 15) { bits.Write(acCode[0xF0], 8); run -= 16; }
                int value = Math.Clamp(z[i], -1023, 1023), s = Size(value);
                bits.Write(acCode[run << 4 | s], 8);
                bits.Write(value < 0 ? value - 1 : value, s);
                run = 0;
            }
            if (run > 0) bits.Write(acCode[0x00], 8);
        }

        static int Size(int v) { v = Math.Abs(v); int n = 0; while (v > 0) { n++; v >>= 1; } return n; }
    }
}
