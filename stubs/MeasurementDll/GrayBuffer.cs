// Part of the stand-ins for the vision program's measuring modules, which are not in this repository:
// reads the pixels of a rectangle from an 8-bit gray image buffer.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MeasurementDll
{
    internal static class GrayBuffer
    {
        // the pixels of rect, row by row; rect is clipped to the image first
        internal static byte[] Read(IntPtr image, int width, int height, ref Rectangle rect)
        {
            rect = Rectangle.Intersect(rect, new Rectangle(0, 0, width, height));
            byte[] pixels = new byte[rect.Width * rect.Height];
            for (int y = 0; y < rect.Height; y++)
            {
                Marshal.Copy(image + (rect.Y + y) * width + rect.X, pixels, y * rect.Width, rect.Width);
            }
            return pixels;
        }
    }
}
