// Stand-in for UnityEngine.ImageConversion: PNG/JPG decoding and encoding through System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class ImageConversion
    {
        /// <summary>Decodes a PNG or JPG into the texture, resizing it; false when the bytes are no image.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            int w, h;
            int[] argb;
            try
            {
                // Any format System.Drawing can decode, such as BMP or GIF, loads here, while
                // Unity's LoadImage takes only PNG and JPG data.
                using (Bitmap bitmap = new Bitmap(new MemoryStream(data)))
                {
                    w = bitmap.Width;
                    h = bitmap.Height;
                    argb = new int[w * h];
                    BitmapData locked = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    Marshal.Copy(locked.Scan0, argb, 0, argb.Length);
                    bitmap.UnlockBits(locked);
                }
            }
            catch (Exception)
            {
                return false;
            }
            tex.Resize(w, h);
            for (int i = 0; i < argb.Length; i++)
            {
                int c = argb[(h - 1 - i / w) * w + i % w];
                tex.pixels[i] = new Color((c >> 16 & 255) / 255f, (c >> 8 & 255) / 255f, (c & 255) / 255f, (c >> 24 & 255) / 255f);
            }
            return true;
        }

        public static byte[] EncodeToJPG(this Texture2D tex)
        {
            return Encode(tex, ImageFormat.Jpeg);
        }

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            return Encode(tex, ImageFormat.Png);
        }

        static byte[] Encode(Texture2D tex, ImageFormat format)
        {
            int w = tex.width, h = tex.height;
            int[] argb = new int[w * h];
            for (int i = 0; i < argb.Length; i++)
            {
                Color c = tex.pixels[(h - 1 - i / w) * w + i % w];
                argb[i] = Byte(c.a) << 24 | Byte(c.r) << 16 | Byte(c.g) << 8 | Byte(c.b);
            }
            using (Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb))
            using (MemoryStream stream = new MemoryStream())
            {
                BitmapData locked = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(argb, 0, locked.Scan0, argb.Length);
                bitmap.UnlockBits(locked);
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        static int Byte(float v)
        {
            return v <= 0 ? 0 : v >= 1 ? 255 : (int)(v * 255 + 0.5f);
        }
    }
}
