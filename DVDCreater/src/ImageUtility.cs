/*
 * Builds menu thumbnails whose transparency comes from a mask picture. PrepareMaskedImage makes an
 * opaque 32-bit copy of the frame and resizes the mask to match when needed. It then writes each
 * mask pixel's average brightness into the frame's alpha byte. PremultiplyAlpha prepares a mask
 * that has its own alpha, so that its transparent areas read as dark. Bulk pixel work goes through
 * ReadPixels and WritePixels, which exchange a tightly packed BGRA byte array with the bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PublicUntility
{
    /// <summary>
    /// 菜单缩略图: 视频帧缩放到蒙板大小, 蒙板的亮度作为透明度 (白 = 不透明, 黑 = 透明), 外框画在上面。
    /// </summary>
    public static class ImageUtility
    {
        #region Func
        /// <summary>
        /// 缩放后的副本, w x h。
        /// </summary>
        public static Bitmap ScaleImage(Bitmap image, int w, int h)
        {
            Bitmap thumb = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(thumb))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // The image is stretched to fill w x h; its aspect ratio is not kept.
                g.DrawImage(image, new Rectangle(0, 0, w, h));
            }
            return thumb;
        }

        /// <summary>
        /// 32位 ARGB 副本, alpha 全部设为 255 (不透明)。
        /// </summary>
        public static Bitmap Create32bppImageAndClearAlpha(Bitmap image)
        {
            Bitmap bm = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bm))
            {
                // SourceCopy copies source pixels with their alpha instead of blending them onto
                // the empty target, so the colours stay as in the source.
                g.CompositingMode = CompositingMode.SourceCopy;
                g.DrawImage(image, new Rectangle(0, 0, bm.Width, bm.Height));
            }
            byte[] px = ReadPixels(bm);
            // Bytes are ordered B, G, R, A, so index 3 and every fourth index after it is an alpha
            // byte.
            for (int i = 3; i < px.Length; i += 4)
                px[i] = 255;
            WritePixels(bm, px);
            return bm;
        }

        /// <summary>
        /// 新的 32位图片: image 的颜色, alpha = 蒙板对应像素的亮度 ((R + G + B) / 3)。
        /// </summary>
        public static Bitmap PrepareMaskedImage(Bitmap image, Bitmap mask)
        {
            Bitmap bm = Create32bppImageAndClearAlpha(image);
            Bitmap m = (mask.Width == bm.Width && mask.Height == bm.Height) ? mask : ScaleImage(mask, bm.Width, bm.Height);
            byte[] px = ReadPixels(bm);
            byte[] mp = ReadPixels(m);
            for (int i = 0; i < px.Length; i += 4)
                px[i + 3] = (byte)((mp[i] + mp[i + 1] + mp[i + 2]) / 3);
            WritePixels(bm, px);
            // Only the temporary scaled mask is disposed; the caller's mask is left for the
            // caller.
            if (m != mask) m.Dispose();
            return bm;
        }

        /// <summary>
        /// 蒙板预处理 (in place): 透明的部分变黑, 所以 alpha 清掉以后它们仍然是透明的 (亮度乘以 alpha)。
        /// 没有 alpha 的图片不用处理。
        /// </summary>
        public static void PremultiplyAlpha(Bitmap mask)
        {
            if (!Image.IsAlphaPixelFormat(mask.PixelFormat))
                return;
            for (int y = 0; y < mask.Height; y++)
            {
                for (int x = 0; x < mask.Width; x++)
                {
                    Color c = mask.GetPixel(x, y);
                    // Each channel is scaled by alpha and alpha is reset to 255: with A = 128 and
                    // R = 200, R becomes 200 * 128 / 255 = 100.
                    mask.SetPixel(x, y, Color.FromArgb(255, c.R * c.A / 255, c.G * c.A / 255, c.B * c.A / 255));
                }
            }
        }
        #endregion

        #region 像素
        //32位 ARGB 像素 (B, G, R, A), 每行 Width * 4 字节
        private static byte[] ReadPixels(Bitmap bm)
        {
            // Locking as Format32bppArgb returns 32-bit pixels whatever the bitmap's own format
            // is.
            BitmapData data = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] px = new byte[bm.Width * bm.Height * 4];
            for (int y = 0; y < bm.Height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, px, y * bm.Width * 4, bm.Width * 4);
            bm.UnlockBits(data);
            return px;
        }

        private static void WritePixels(Bitmap bm, byte[] px)
        {
            BitmapData data = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bm.Height; y++)
                Marshal.Copy(px, y * bm.Width * 4, data.Scan0 + y * data.Stride, bm.Width * 4);
            bm.UnlockBits(data);
        }
        #endregion
    }
}
