// Plain stand-in for the vision program's camera (CameraInterface.CameraBase): no camera is driven.
// It keeps the template (mode) image that the caller hands in, null when none was saved,
// and the buffer of the threshold preview.
using System;
using HalconDotNet;

namespace CameraInterface
{
    public class CameraBase
    {
        private HObject _modeImage;

        public IntPtr intPtrTHImageBuffer = IntPtr.Zero;

        public CameraBase(HObject modeImage)
        {
            _modeImage = modeImage;
        }

        public int nWidth
        { get { return _modeImage == null ? 0 : _modeImage.nWidth; } }

        public int nHeight
        { get { return _modeImage == null ? 0 : _modeImage.nHeight; } }

        public IntPtr GetModeImage()
        {
            return _modeImage == null ? IntPtr.Zero : _modeImage.ptrImage;
        }
    }
}
