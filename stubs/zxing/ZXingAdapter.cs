// Thin adapter: the com.google.zxing names that Form1 calls, handed on to the ZXing.Net package,
// which does the encoding.
using System.Drawing;

namespace com.google.zxing
{
    public enum BarcodeFormat
    {
        QR_CODE = ZXing.BarcodeFormat.QR_CODE
    }

    public class MultiFormatWriter
    {
        public common.ByteMatrix encode(string contents, BarcodeFormat format, int width, int height)
        {
            ZXing.Common.BitMatrix matrix = new ZXing.MultiFormatWriter().encode(contents, (ZXing.BarcodeFormat)format, width, height);
            return new common.ByteMatrix(matrix);
        }
    }
}

namespace com.google.zxing.common
{
    public class ByteMatrix
    {
        private readonly ZXing.Common.BitMatrix matrix;

        public ByteMatrix(ZXing.Common.BitMatrix matrix)
        {
            this.matrix = matrix;
        }

        /// <summary>
        /// Set modules black, the rest white.
        /// </summary>
        public Bitmap ToBitmap()
        {
            Bitmap bitmap = new Bitmap(matrix.Width, matrix.Height);
            for (int y = 0; y < matrix.Height; y++)
            {
                for (int x = 0; x < matrix.Width; x++)
                {
                    bitmap.SetPixel(x, y, matrix[x, y] ? Color.Black : Color.White);
                }
            }
            return bitmap;
        }
    }
}
