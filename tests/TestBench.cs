/*
 * Builds an in-memory grey picture and wires it into the vision features handle, so that tests can
 * add feature tools, run one inspection and read the result table back. The constructor fills the
 * picture light, darkens a solid blob and the dark modules of a Code 128 and a QR code, copies the
 * bytes to unmanaged memory and hands that pointer to the image object and the measurement class.
 * The camera takes that image as its template. The Add methods append tools to the handle's lists
 * with regions that enclose the drawn shapes when nothing is shifted, and Inspect is called after
 * them. Page and Row search the result table, while Prompts, NewProjectFile and Features capture
 * error output, write a project file and print tool settings as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using CameraInterface;
using Common;
using DrawTools;
using HalconDotNet;
using MeasurementDll;
using VisionFeatures;
using VisionFunction;
using Xunit;
using ZXing;
using ZXing.Common;

// the prompts are read from standard error, which all tests share
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VisionFeatures.Tests
{
    /// <summary>
    /// What the host program hands the module: a picture of a dark blob, a Code 128 bar code and a QR code
    /// (moved by dx, dy), a drawing area, a camera with that picture as its template, a result table and the handle.
    /// </summary>
    public class TestBench
    {
        /// <summary>
        /// The picture uses one byte per pixel, row after row, so the buffer holds 400 × 360 =
        /// 144000 bytes.
        /// </summary>
        public const int Width = 400;
        public const int Height = 360;
        public const string BarText = "VF-2026-0042";
        public const string QrText = "VisionFeatures QR";
        /// <summary>
        /// These rectangles are in pixel coordinates before the dx, dy shift, and the shifted
        /// shapes must stay inside the picture. BarRect ends at x = 370, so dx may be at most 30,
        /// and BarRect starts at y = 20, so dy may be at least -20. QrRect ends at y = 240, so dy
        /// may be at most 120.
        /// </summary>
        public static readonly Rectangle BlobRect = new Rectangle(30, 30, 60, 40);
        public static readonly Rectangle BarRect = new Rectangle(130, 20, 240, 80);
        public static readonly Rectangle QrRect = new Rectangle(30, 120, 120, 120);

        public DrawArea drawArea = new DrawArea();
        /// <summary>
        /// The same instance is passed to the handle, and Page and Row later search it.
        /// </summary>
        public MeasureDataList measureDataList = new MeasureDataList();
        public VisionFunctionHandle functionHandle = new VisionFunctionHandle();
        public ClassMeasure classMeasure = new ClassMeasure();
        /// <summary>
        /// This list is passed to Result as it is, and nothing here adds to it.
        /// </summary>
        public List<bool> listIsFindLoca = new List<bool>();
        public HObject hImage;
        public CameraBase camera;
        public VisionFeaturesHandle handle;

        /// <summary>
        /// dx and dy move all three shapes together. With hasTemplate false, the camera is given
        /// null instead of the picture.
        /// </summary>
        public TestBench(int dx = 0, int dy = 0, bool hasTemplate = true)
        {
            byte[] pixels = new byte[Width * Height];
            for (int i = 0; i < pixels.Length; i++)
            {
                // The background value 235 and the dark value 30 from Paste give the picture its
                // contrast.
                pixels[i] = 235;
            }
            Paste(pixels, BlobRect, dx, dy, null);
            // Paste reads only the first rect.Width by rect.Height entries of the matrix, indexed
            // [x, y].
            Paste(pixels, BarRect, dx, dy, new MultiFormatWriter().encode(BarText, BarcodeFormat.CODE_128, BarRect.Width, BarRect.Height));
            Paste(pixels, QrRect, dx, dy, new MultiFormatWriter().encode(QrText, BarcodeFormat.QR_CODE, QrRect.Width, QrRect.Height));
            // hImage and classMeasure both receive this one pointer to the copied bytes.
            IntPtr ptr = Marshal.AllocHGlobal(pixels.Length);
            Marshal.Copy(pixels, 0, ptr, pixels.Length);
            hImage = new HObject(ptr, Width, Height);
            camera = new CameraBase(hasTemplate ? hImage : null);
            handle = new VisionFeaturesHandle(drawArea, camera, measureDataList);
            classMeasure.SetImage(ptr, Width, Height);
        }

        // darkens the rectangle moved by dx, dy: all of it, or the dark modules of a code
        private static void Paste(byte[] pixels, Rectangle rect, int dx, int dy, BitMatrix code)
        {
            for (int y = 0; y < rect.Height; y++)
            {
                for (int x = 0; x < rect.Width; x++)
                {
                    if (code == null || code[x, y])
                    {
                        // Example: the blob's top-left pixel with no shift lands at 30 * 400 + 30
                        // = 12030.
                        pixels[(rect.Y + dy + y) * Width + rect.X + dx + x] = 30;
                    }
                }
            }
        }

        /// <summary>
        /// The range 0..100 contains the dark value 30 and not the background 235. The blob's 60 ×
        /// 40 = 2400 pixels lie within the area range 100..100000.
        /// </summary>
        public FeaturesBlobHelper AddBlob(int id, int dDiffUp, int dDiffDown)
        {
            FeaturesBlobHelper blob = new FeaturesBlobHelper();
            blob.ID = id;
            blob.Name = "Blob";
            blob.ToolType = FeaturesType.Blob;
            blob.rect = new Rectangle(20, 20, 80, 60);
            blob.dMinTH = 0;
            blob.dMaxTH = 100;
            blob.dMinArea = 100;
            blob.dMaxArea = 100000;
            blob.dDiffUp = dDiffUp;
            blob.dDiffDown = dDiffDown;
            handle.visionFeatures.featuresBlobList.Add(blob);
            return blob;
        }

        /// <summary>
        /// The ID is always 1, so two calls add two tools with the same ID. The region leaves a
        /// 10-pixel margin around the bar code, so a shift of up to 10 in any direction keeps the
        /// code inside it.
        /// </summary>
        public FeaturesOneCodeHelper AddOneCode(string strCodeContrast, string strCodeContains)
        {
            FeaturesOneCodeHelper oneCode = new FeaturesOneCodeHelper();
            oneCode.ID = 1;
            oneCode.Name = "OneCode";
            oneCode.ToolType = FeaturesType.OneCode;
            oneCode.rect = new Rectangle(120, 10, 260, 100);
            oneCode.barCodeType = BarCodeType.Code128;
            oneCode.bCodeContrast = true;
            oneCode.strCodeContrast = strCodeContrast;
            oneCode.strCodeContains = strCodeContains;
            handle.visionFeatures.featuresOneCodeList.Add(oneCode);
            return oneCode;
        }

        /// <summary>
        /// The region leaves a 10-pixel margin around the QR code on every side, and the ID is
        /// always 1.
        /// </summary>
        public FeaturesTwoCodeHelper AddTwoCode(string strCodeContrast, string strCodeContains)
        {
            FeaturesTwoCodeHelper twoCode = new FeaturesTwoCodeHelper();
            twoCode.ID = 1;
            twoCode.Name = "TwoCode";
            twoCode.ToolType = FeaturesType.TwoCode;
            twoCode.rect = new Rectangle(20, 110, 140, 140);
            twoCode.towDCodeType = TowDCodeType.QRCode;
            twoCode.bCodeContrast = true;
            twoCode.strCodeContrast = strCodeContrast;
            twoCode.strCodeContains = strCodeContains;
            handle.visionFeatures.featuresTwoCodeList.Add(twoCode);
            return twoCode;
        }

        /// <summary>
        /// The logo tool uses the same region as the blob tool, so it covers the dark blob.
        /// </summary>
        public FeaturesLogoHelper AddLogo()
        {
            FeaturesLogoHelper logo = new FeaturesLogoHelper();
            logo.ID = 1;
            logo.Name = "Logo";
            logo.ToolType = FeaturesType.Logo;
            logo.rect = new Rectangle(20, 20, 80, 60);
            logo.dMinTH = 7;
            handle.visionFeatures.featuresLogoList.Add(logo);
            return logo;
        }

        // prepares the result table as the host does, then inspects the picture; returns the overall state
        public bool Inspect()
        {
            handle.UpdateData();
            handle.initResultData(0, "");
            // The value starts true and is passed by reference, so it comes back true unless
            // Result changes it.
            bool isResultState = true;
            handle.Result(0, hImage, classMeasure, listIsFindLoca, functionHandle, new object(), ref isResultState);
            return isResultState;
        }

        public MeasureDatas Page(int id)
        {
            // The first page whose ID matches wins. When none matches, the method returns null.
            for (int i = 0; i < measureDataList.Count; i++)
            {
                if (measureDataList[i].ID == id)
                {
                    return measureDataList[i];
                }
            }
            return null;
        }

        // a row as "Name Value ActualValue isGood Count/OKCount/NGCount"
        public string Row(int pageId, int n)
        {
            // If no page has pageId, Page returns null and this line throws
            // NullReferenceException.
            MeasureData row = Page(pageId)[n];
            return row.Name + " " + row.Value + " " + row.ActualValue + " " + row.isGood + " " + row.Count + "/" + row.OKCount + "/" + row.NGCount;
        }

        // what standard error receives while action runs
        public static string Prompts(Action action)
        {
            // The original writer is restored in finally even when action throws. In that case the
            // exception propagates and the captured text is not returned.
            TextWriter error = Console.Error;
            StringWriter writer = new StringWriter();
            Console.SetError(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(error);
            }
            return writer.ToString();
        }

        // a project XML file with camera 0 and nothing under it
        public static string NewProjectFile()
        {
            string fileName = Path.GetTempFileName();
            // This replaces the empty file that GetTempFileName has already created.
            File.WriteAllText(fileName, "<Project><Cam0 /></Project>");
            return fileName;
        }

        // the features of the four lists, a line each
        public static string Features(global::VisionFeatures.VisionFeatures features)
        {
            List<string> lines = new List<string>();
            // Each list writes its isCheck header even when it is empty, so an empty list gives a
            // single line.
            lines.Add("Blob " + features.featuresBlobList.isCheck);
            for (int i = 0; i < features.featuresBlobList.Count; i++)
            {
                FeaturesBlobHelper blob = features.featuresBlobList[i];
                lines.Add(Feature(blob, blob.rect) + " " + blob.dMinTH + " " + blob.dMaxTH + " " + blob.dMinArea + " " + blob.dMaxArea + " " + blob.dDiffUp + " " + blob.dDiffDown);
            }
            lines.Add("Logo " + features.featuresLogoList.isCheck);
            for (int i = 0; i < features.featuresLogoList.Count; i++)
            {
                FeaturesLogoHelper logo = features.featuresLogoList[i];
                lines.Add(Feature(logo, logo.rect) + " " + logo.dMinTH);
            }
            lines.Add("OneCode " + features.featuresOneCodeList.isCheck);
            for (int i = 0; i < features.featuresOneCodeList.Count; i++)
            {
                FeaturesOneCodeHelper oneCode = features.featuresOneCodeList[i];
                lines.Add(Feature(oneCode, oneCode.rect) + " " + oneCode.barCodeType + " " + oneCode.bCodeContrast + " " + oneCode.strCodeContrast + " " + oneCode.strCodeContains);
            }
            lines.Add("TwoCode " + features.featuresTwoCodeList.isCheck);
            for (int i = 0; i < features.featuresTwoCodeList.Count; i++)
            {
                FeaturesTwoCodeHelper twoCode = features.featuresTwoCodeList[i];
                lines.Add(Feature(twoCode, twoCode.rect) + " " + twoCode.towDCodeType + " " + twoCode.bCodeContrast + " " + twoCode.strCodeContrast + " " + twoCode.strCodeContains);
            }
            return string.Join("\n", lines);
        }

        private static string Feature(FeaturesObject o, Rectangle rect)
        {
            // Name and nNameIndex are joined without a space, and the rectangle is printed as
            // X,Y,Width,Height.
            return o.ToolType + " " + o.ID + " " + o.Name + o.nNameIndex + " " + o.nLocaID + " " + rect.X + "," + rect.Y + "," + rect.Width + "," + rect.Height;
        }
    }
}
