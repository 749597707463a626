// Stand-in for the vision program's threshold module (AlgorithmDll.AlgorithmPin), which is not in this repository.
// The result is a copy of the 8-bit gray image in which each pixel inside rect becomes 255 when its
// gray value is at least th (Threshold) or within thMin..thMax (ThresholdD), else 0.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using MeasurementDll;

namespace AlgorithmDll
{
    public static class AlgorithmPin
    {
        public static void Threshold(IntPtr image, int width, int height, Rectangle rect, int th, ref IntPtr result)
        {
            ThresholdD(image, width, height, rect, th, 255, ref result);
        }

        public static void ThresholdD(IntPtr image, int width, int height, Rectangle rect, int thMin, int thMax, ref IntPtr result)
        {
            Rectangle all = new Rectangle(0, 0, width, height);
            byte[] pixels = GrayBuffer.Read(image, width, height, ref all);
            rect.Intersect(all);
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    int i = y * width + x;
                    pixels[i] = (byte)(pixels[i] >= thMin && pixels[i] <= thMax ? 255 : 0);
                }
            }
            if (result == IntPtr.Zero)
            {
                result = Marshal.AllocHGlobal(pixels.Length);
            }
            Marshal.Copy(pixels, 0, result, pixels.Length);
        }
    }
}
