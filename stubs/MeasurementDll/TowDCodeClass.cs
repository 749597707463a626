// Stand-in for the vision program's code reading module (MeasurementDll.TowDCodeClass), which is not in this repository.
// It reads the one code of the given type inside a rectangle (shifted by the location) of an 8-bit gray image,
// on the inverted image when the code is light on dark; the reading is handed on to ZXing.Net, restricted to that format.
using System;
using System.Collections.Generic;
using System.Drawing;
using HalconDotNet;
using ZXing;

namespace MeasurementDll
{
    public class TowDCodeClass
    {
        private IntPtr _ptrImage;
        private int _nWidth;
        private int _nHeight;

        public void SetImage(IntPtr ptrImage, int nWidth, int nHeight)
        {
            _ptrImage = ptrImage;
            _nWidth = nWidth;
            _nHeight = nHeight;
        }

        public void SetImage(HObject hImage)
        {
            SetImage(hImage.ptrImage, hImage.nWidth, hImage.nHeight);
        }

        public void CheckBarCode(Location loca, Rectangle rect, BarCodePara para, ref BarCodeResult result)
        {
            BarcodeFormat[] formats = { BarcodeFormat.CODE_128, BarcodeFormat.CODE_39, BarcodeFormat.EAN_13 };
            Rectangle area = Location.Shift(loca, rect);
            RectangleF codeRect;
            string text = Read(ref area, formats[(int)para.barCodeType], para.bBlackGround, out codeRect);
            result.bOK = text != null;
            result.strResult = text ?? "";
            result.rectResult = new RotateRect(area);
            result.rectDrawResult = new RotateRect(codeRect);
        }

        public void CheckTowDCode(Location loca, Rectangle rect, TowDCodeType type, ref TowDCodeResult result)
        {
            BarcodeFormat[] formats = { BarcodeFormat.QR_CODE, BarcodeFormat.DATA_MATRIX };
            Rectangle area = Location.Shift(loca, rect);
            RectangleF codeRect;
            string text = Read(ref area, formats[(int)type], false, out codeRect);
            result.bOK = text != null;
            result.strResult = text ?? "";
            result.rectResult = new RotateRect(area);
            result.rectDrawResult = new RotateRect(codeRect);
        }

        // the text of the code read inside area (clipped to the image), null when none is read;
        // codeRect is the bounding box of the code's result points in image coordinates
        private string Read(ref Rectangle area, BarcodeFormat format, bool isInvert, out RectangleF codeRect)
        {
            codeRect = RectangleF.Empty;
            byte[] pixels = GrayBuffer.Read(_ptrImage, _nWidth, _nHeight, ref area);
            if (isInvert)
            {
                for (int i = 0; i < pixels.Length; i++)
                {
                    pixels[i] = (byte)(255 - pixels[i]);
                }
            }
            BarcodeReaderGeneric reader = new BarcodeReaderGeneric();
            reader.Options.PossibleFormats = new List<BarcodeFormat> { format };
            reader.Options.TryHarder = true;
            Result code = reader.Decode(new RGBLuminanceSource(pixels, area.Width, area.Height, RGBLuminanceSource.BitmapFormat.Gray8));
            if (code == null)
            {
                return null;
            }
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            foreach (ResultPoint point in code.ResultPoints)
            {
                left = Math.Min(left, point.X);
                top = Math.Min(top, point.Y);
                right = Math.Max(right, point.X);
                bottom = Math.Max(bottom, point.Y);
            }
            codeRect = RectangleF.FromLTRB(left + area.X, top + area.Y, right + area.X, bottom + area.Y);
            return code.Text;
        }
    }
}
