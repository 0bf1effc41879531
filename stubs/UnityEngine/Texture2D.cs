// Stand-in for UnityEngine.Texture2D: a texture whose pixels are kept in memory.
using System;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// mipChain is ignored in this stub, while Unity allocates mipmap levels when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            Resize(width, height);
            format = textureFormat;
        }

        public TextureFormat format { get; }

        /// <summary>Coordinates outside the texture repeat, as with Unity's default wrap mode.</summary>
        int Index(int x, int y)
        {
            return ((y % height + height) % height) * width + (x % width + width) % width;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[Index(x, y)] = color;
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            }
            return block;
        }

        public void SetPixels(Color[] colors)
        {
            Array.Copy(colors, pixels, pixels.Length);
        }

        /// <summary>
        /// Empty here, as the pixels live only in memory, while Unity's Apply uploads the changed
        /// pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>Copies the source rect of RenderTexture.active to (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Texture from = RenderTexture.active;
            for (int row = 0; row < (int)source.height; row++)
            {
                for (int col = 0; col < (int)source.width; col++)
                {
                    SetPixel(destX + col, destY + row, from.pixels[((int)source.yMin + row) * from.width + (int)source.xMin + col]);
                }
            }
        }
    }
}
