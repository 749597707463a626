// Stand-in for the vision program's measuring module (MeasurementDll.ClassMeasure), which is not in this repository.
// GaugeBlob is a blob analysis of an 8-bit gray image: in para.rect (shifted by the location, clipped to the image)
// the pixels whose gray value lies within nThMin..nThMax form 8-connected regions; the regions whose area lies
// within nAreaMin..nAreaMax are kept. Areas are pixel counts times m_dScale squared, rounded.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MeasurementDll
{
    public class ClassMeasure
    {
        private IntPtr _ptrImage;
        private int _nWidth;
        private int _nHeight;

        // length of one pixel, from the ruler
        public double m_dScale = 1;

        public void SetImage(IntPtr ptrImage, int nWidth, int nHeight)
        {
            _ptrImage = ptrImage;
            _nWidth = nWidth;
            _nHeight = nHeight;
        }

        public void GaugeBlob(Location loca, BlobPara para, out BlobResult result)
        {
            Rectangle area = Location.Shift(loca, para.rect);
            byte[] pixels = GrayBuffer.Read(_ptrImage, _nWidth, _nHeight, ref area);
            bool[] isSeen = new bool[pixels.Length];
            int nArea = 0;
            Rectangle box = Rectangle.Empty;
            for (int i = 0; i < pixels.Length; i++)
            {
                if (isSeen[i] || pixels[i] < para.nThMin || pixels[i] > para.nThMax)
                {
                    continue;
                }
                Rectangle regionBox;
                int count = FillRegion(pixels, area.Width, para, isSeen, i, out regionBox);
                int regionArea = (int)Math.Round(count * m_dScale * m_dScale);
                if (regionArea >= para.nAreaMin && regionArea <= para.nAreaMax)
                {
                    nArea += regionArea;
                    box = box.IsEmpty ? regionBox : Rectangle.Union(box, regionBox);
                }
            }
            box.Offset(area.Location);
            result = new BlobResult();
            result.nArea = nArea;
            result.rectCheck = new RotateRect(box);
            result.bAreaOK = nArea >= para.nAreaTolMin && nArea <= para.nAreaTolMax;
            result.bOK = result.bAreaOK;
        }

        // marks the 8-connected region of the pixels within the threshold that holds start; returns its pixel count
        private int FillRegion(byte[] pixels, int width, BlobPara para, bool[] isSeen, int start, out Rectangle regionBox)
        {
            int height = pixels.Length / width;
            int left = width, top = height, right = -1, bottom = -1;
            int count = 0;
            Stack<int> stack = new Stack<int>();
            isSeen[start] = true;
            stack.Push(start);
            while (stack.Count > 0)
            {
                int i = stack.Pop();
                int x = i % width;
                int y = i / width;
                count++;
                left = Math.Min(left, x);
                right = Math.Max(right, x);
                top = Math.Min(top, y);
                bottom = Math.Max(bottom, y);
                for (int ny = Math.Max(y - 1, 0); ny <= Math.Min(y + 1, height - 1); ny++)
                {
                    for (int nx = Math.Max(x - 1, 0); nx <= Math.Min(x + 1, width - 1); nx++)
                    {
                        int n = ny * width + nx;
                        if (!isSeen[n] && pixels[n] >= para.nThMin && pixels[n] <= para.nThMax)
                        {
                            isSeen[n] = true;
                            stack.Push(n);
                        }
                    }
                }
            }
            regionBox = Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
            return count;
        }
    }
}
