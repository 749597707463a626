// Plain stand-in for Halcon's image object (HalconDotNet.HObject): Halcon is not rebuilt.
// It holds an 8-bit gray image: a pointer to its pixels, row by row, with its width and height,
// made from a picture file (converted to gray) or from such a buffer.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace HalconDotNet
{
    public class HObject
    {
        private IntPtr _ptrImage;
        private int _nWidth;
        private int _nHeight;

        public HObject(IntPtr ptrImage, int nWidth, int nHeight)
        {
            _ptrImage = ptrImage;
            _nWidth = nWidth;
            _nHeight = nHeight;
        }

        public HObject(string fileName)
        {
            using (Bitmap bitmap = new Bitmap(fileName))
            {
                _nWidth = bitmap.Width;
                _nHeight = bitmap.Height;
                byte[] pixels = new byte[_nWidth * _nHeight];
                for (int y = 0; y < _nHeight; y++)
                {
                    for (int x = 0; x < _nWidth; x++)
                    {
                        Color color = bitmap.GetPixel(x, y);
                        pixels[y * _nWidth + x] = (byte)((color.R * 299 + color.G * 587 + color.B * 114) / 1000);
                    }
                }
                _ptrImage = Marshal.AllocHGlobal(pixels.Length);
                Marshal.Copy(pixels, 0, _ptrImage, pixels.Length);
            }
        }

        public IntPtr ptrImage
        { get { return _ptrImage; } }

        public int nWidth
        { get { return _nWidth; } }

        public int nHeight
        { get { return _nHeight; } }
    }
}
