// Stand-in for ZXing.Net's Unity build: the BarcodeWriter that renders ZXing.Net's BitMatrix into a Color32[] (black modules on white, bottom row first as Texture2D.SetPixels32 reads it).
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter() { Renderer = new Color32Renderer(); }
    }

    internal class Color32Renderer : IBarcodeRenderer<Color32[]>
    {
        static readonly Color32 Foreground = new Color32(0, 0, 0, 255);
        static readonly Color32 Background = new Color32(255, 255, 255, 255);

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content) { return Render(matrix, format, content, null); }

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            int w = matrix.Width, h = matrix.Height;
            var pixels = new Color32[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    pixels[(h - 1 - y) * w + x] = matrix[x, y] ? Foreground : Background;
            return pixels;
        }
    }
}
