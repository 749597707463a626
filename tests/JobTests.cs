/*
 * Drives VisionFeaturesHandle and its four result tools the way the host program calls them, with
 * one test per job, on a TestBench that holds the handle, the drawing area, the camera buffers,
 * the result pages and the location data. Each test adds features through the bench, calls one
 * handle or tool method, and joins the outcome into a string: feature lines, saved XML attributes,
 * result rows, drawn shapes or pixels. It then compares that string with the expected text, so one
 * Assert.Equal checks many values. Tool numbers 60000 to 60003 stand for the Blob, Logo, OneCode
 * and TwoCode tools throughout, and the private helpers at the end build the strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Linq;
using Common;
using DrawTools;
using MeasurementDll;
using VisionFunction;
using Xunit;

namespace VisionFeatures.Tests
{
    /// <summary>
    /// One test a job of ../shared/jobs.md, called as the host program calls it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The same offset from 60000 indexes the dialog array and the FeaturesType values, so the
        /// four tool numbers must follow their order: 60002, for example, picks FrmOneCode and the
        /// third FeaturesType name as the expected tool word.
        /// </summary>
        [Theory]
        [InlineData(60000)]
        [InlineData(60001)]
        [InlineData(60002)]
        [InlineData(60003)]
        public void Job1_ShapesBecomeChangeAndLeaveTheirToolsFeatures(int nFromID)
        {
            VisionFeaturesHandle handle = new TestBench().handle;
            VisionWin.FrmObject frm = new VisionWin.FrmObject[] { new FrmBlob(handle), new FrmLogo(handle), new FrmOneCode(handle), new FrmTwoCode(handle) }[nFromID - 60000];
            string tool = ((FeaturesType)(nFromID - 60000)).ToString();

            // Both calls carry serial 1, so the second changes the feature made by the first
            // instead of adding one. The expected line has ID 1, a name ending in 1, location 0
            // and only the later rectangle 5,6,7,8.
            handle.CreateAlter(new DrawRectangle(nFromID, 1, "shape", new Rectangle(1, 2, 3, 4)), frm);
            handle.CreateAlter(new DrawRectangle(nFromID, 1, "shape", new Rectangle(5, 6, 7, 8)), frm);
            Assert.Equal(tool + " 1 " + tool + "1 0 5,6,7,8", Features(handle));
            // Paste adds serial 2 and Del then removes serial 1, so one feature remains. Its ID
            // stays 2, the number in its name is 1, and its rectangle is the pasted 9,9,9,9.
            handle.Paste(new DrawRectangle(nFromID, 2, "shape", new Rectangle(9, 9, 9, 9)), frm);
            handle.Del(new DrawRectangle(nFromID, 1, "shape", new Rectangle(5, 6, 7, 8)), frm);
            Assert.Equal(tool + " 2 " + tool + "1 0 9,9,9,9", Features(handle));
        }

        [Fact]
        public void Job2_SavesEachListWithItsIsCheckToTheProjectXml()
        {
            // There is one feature in each list, and the logo list is switched off so that the
            // lists' isCheck attributes can be told apart in the saved XML.
            TestBench bench = new TestBench();
            bench.AddBlob(1, 2000, 3000);
            bench.AddLogo();
            bench.AddOneCode(TestBench.BarText, "2026");
            bench.AddTwoCode(TestBench.QrText, "");
            bench.handle.visionFeatures.featuresLogoList.isCheck = false;
            string fileName = TestBench.NewProjectFile();

            // The lists are saved under Cam0/VisionFeatures and each entry under its list name
            // plus an index from 0. The blob's limits 2000 and 3000 come back as DUp and DDown,
            // and the OneCode's second argument comes back as ContainsCode.
            Assert.True(bench.handle.SaveToXML(new Helper.Xml(fileName), 0));

            XElement features = XDocument.Load(fileName).Root.Element("Cam0").Element("VisionFeatures");
            Assert.Equal("True False True True", string.Join(" ", features.Elements().Select(e => (string)e.Attribute("isCheck"))));
            Assert.Equal("VisionFeatures.FeaturesBlobHelper 20 60 0 100 2000 3000", Attributes(features.Element("Blob").Element("Blob0"), "Type", "X", "H", "MinTH", "MaxTH", "DUp", "DDown"));
            Assert.Equal("VisionFeatures.FeaturesLogoHelper Logo 7", Attributes(features.Element("Logo").Element("Logo0"), "Type", "Name", "MinTH"));
            Assert.Equal("Code128 VF-2026-0042 2026", Attributes(features.Element("OneCode").Element("OneCode0"), "CodeType", "DefaultCode", "ContainsCode"));
            Assert.Equal("VisionFeatures.FeaturesTwoCodeHelper QRCode True VisionFeatures QR", Attributes(features.Element("TwoCode").Element("TwoCode0"), "Type", "CodeType", "CodeCon", "DefaultCode"));
            // a camera that the project does not hold
            Assert.False(bench.handle.SaveToXML(new Helper.Xml(fileName), 1));
        }

        [Fact]
        public void Job3_LoadsTheSavedFeaturesBackAndClearsThem()
        {
            TestBench saved = new TestBench();
            saved.AddBlob(1, 2000, 3000);
            // The second blob is tied to location 1 and the TwoCode list is switched off, so the
            // round trip must keep both nLocaID and isCheck.
            saved.AddBlob(2, 100, 200).nLocaID = 1;
            saved.AddLogo();
            saved.AddOneCode(TestBench.BarText, "2026");
            saved.AddTwoCode(TestBench.QrText, "QR");
            saved.handle.visionFeatures.featuresTwoCodeList.isCheck = false;
            string fileName = TestBench.NewProjectFile();
            saved.handle.SaveToXML(new Helper.Xml(fileName), 0);

            VisionFeaturesHandle loaded = new TestBench().handle;
            loaded.LoadFromXML(new Helper.Xml(fileName), 0);
            Assert.Equal(TestBench.Features(saved.handle.visionFeatures), TestBench.Features(loaded.visionFeatures));

            // Clear empties all four lists but keeps each list's switch, so the TwoCode list still
            // reads False.
            loaded.Clear();
            Assert.Equal("Blob True\nLogo True\nOneCode True\nTwoCode False", TestBench.Features(loaded.visionFeatures));
        }

        [Fact]
        public void Job3_SkipsSavedEntriesOfNoKnownTypeAndLoadsTheRest()
        {
            TestBench saved = new TestBench();
            saved.AddBlob(1, 2000, 3000);
            saved.AddBlob(2, 2000, 3000);
            saved.AddLogo();
            saved.AddLogo();
            saved.AddOneCode("", "");
            saved.AddOneCode("", "");
            saved.AddTwoCode("", "");
            saved.AddTwoCode("", "");
            string fileName = TestBench.NewProjectFile();
            saved.handle.SaveToXML(new Helper.Xml(fileName), 0);
            // the first entry of each list is of a type that this build does not have
            XDocument document = XDocument.Load(fileName);
            // Each list's first entry gets a Type that no class matches, so the loader meets an
            // unknown entry before a known one and must still read the second.
            foreach (XElement list in document.Root.Element("Cam0").Element("VisionFeatures").Elements())
            {
                list.Elements().First().SetAttributeValue("Type", "VisionFeatures.FeaturesRulerHelper");
            }
            document.Save(fileName);

            VisionFeaturesHandle loaded = new TestBench().handle;
            // The load runs on a worker task and must end within 10 seconds, so a load that never
            // returns fails the test instead of stalling the run.
            Assert.True(Task.Run(() => loaded.LoadFromXML(new Helper.Xml(fileName), 0)).Wait(10000));
            // Inside namespace VisionFeatures the bare name VisionFeatures finds the class of that
            // name first, so global:: is needed to reach the class through its namespace.
            global::VisionFeatures.VisionFeatures features = loaded.visionFeatures;
            // Only the second entry of each list survives: the blob left is the one with ID 2, and
            // each other list holds one feature.
            Assert.Equal("2 1 1 1", features.featuresBlobList[0].ID + " " + features.featuresLogoList.Count + " " + features.featuresOneCodeList.Count + " " + features.featuresTwoCodeList.Count);
        }

        [Fact]
        public void Job4_BuildsEachToolsResultPageWithTheKeptCounts()
        {
            TestBench bench = new TestBench();
            bench.AddBlob(1, 2000, 3000);
            bench.AddLogo();
            bench.AddOneCode(TestBench.BarText, "");
            bench.handle.visionFeatures.featuresLogoList.isCheck = false;
            string filePath = Path.GetTempFileName();
            // Lines are keyed camera_tool_ID with total,OK counts, and a bare camera number holds
            // that camera's totals. The camera 1 line must be ignored when camera 0 is
            // initialised.
            File.WriteAllLines(filePath, new[] { "0=120,117", "0_60000_1=10,9", "0_60002_2=5,4", "1_60000_1=7,7" });

            bench.handle.UpdateData();
            bench.handle.initResultData(0, filePath);

            // The NG count is derived as total minus OK: 120 − 117 = 3.
            Assert.Equal("120 117 3", bench.measureDataList.Total + " " + bench.measureDataList.OKCount + " " + bench.measureDataList.NGCount);
            // Only the Blob and OneCode lists get pages, of 200 and 100 rows. The logo list is
            // switched off and no TwoCode feature was added.
            Assert.Equal("60000 Blob检测结果 200;60002 OneCode检测结果 100", string.Join(";", Enumerable.Range(0, bench.measureDataList.Count).Select(i => bench.measureDataList[i]).Select(p => p.ID + " " + p.Name + " " + p.Count)));
            // Before any inspection a row has blank name, value and limit columns. Row 0 of the
            // Blob page is ID 1, so it takes 10 total, 9 OK and 1 NG from the 0_60000_1 line,
            // while row 1 has no line and stays 0/0/0.
            Assert.Equal("   False 10/9/1", bench.Row(60000, 0));
            Assert.Equal("   False 0/0/0", bench.Row(60000, 1));
            // The OneCode line for ID 2 lands in row 1, whose ID is 2.
            Assert.Equal("   False 5/4/1", bench.Row(60002, 1));
            Assert.Equal(2, bench.Page(60002)[1].ID);
        }

        [Fact]
        public void Job5_InspectsTheImageAndFillsTheResultRows()
        {
            // Every feature is set to pass: the blob's limits are 2000~3000, the bar code must
            // read BarText, and the QR code must read QrText and contain Features.
            TestBench bench = new TestBench();
            bench.AddBlob(1, 2000, 3000);
            bench.AddLogo();
            bench.AddOneCode(TestBench.BarText, "2026");
            bench.AddTwoCode(TestBench.QrText, "Features");

            Assert.True(bench.Inspect());

            // A row reads name, measured value, expected value or limits, good flag and
            // total/OK/NG counts. Area 2400 lies within 2000~3000, so the row is True with counts
            // 1/1/0.
            Assert.Equal("Blob1 2400 2000~3000 True 1/1/0", bench.Row(60000, 0));
            Assert.Equal("OneCode1 VF-2026-0042 VF-2026-0042 True 1/1/0", bench.Row(60002, 0));
            Assert.Equal("TwoCode1 VisionFeatures QR VisionFeatures QR True 1/1/0", bench.Row(60003, 0));
            Assert.True(bench.Page(60000).isGood && bench.Page(60001).isGood && bench.Page(60002).isGood && bench.Page(60003).isGood);
            // the blob's box (drawn from its centre and half lengths) and the codes, green
            Assert.Contains(bench.drawArea.listDrawResult, r => r.rect == new RectangleF(30, 30, 30, 20) && r.color == Color.Green);
            Assert.Contains(bench.drawArea.listDrawResult, r => r.Name == "OneCode1" && r.color == Color.Green);
            Assert.Contains(bench.drawArea.listDrawResult, r => r.Name == "TwoCode1" && r.color == Color.Green);
        }

        [Fact]
        public void Job5_LogoSwitchedOffLeavesAnotherPagesStateAlone()
        {
            TestBench bench = new TestBench();
            bench.AddLogo();
            bench.handle.visionFeatures.featuresLogoList.isCheck = false;
            // another module's page, NG
            MeasureDatas other = new MeasureDatas();
            other.ID = 70000;
            bench.measureDataList.Add(other);

            // The page with ID 70000 belongs to no features tool, so Inspect must leave its isGood
            // false even though the run itself passes.
            Assert.True(bench.Inspect());
            Assert.False(other.isGood);
        }

        [Theory]
        [InlineData(60000, 200)]
        [InlineData(60002, 100)]
        [InlineData(60003, 200)]
        public void Job5_FeaturesBeyondTheResultPagesRowsFailThePart(int nFromID, int nRows)
        {
            // one good feature more than the page has rows, then one that is NG
            TestBench bench = new TestBench();
            // nRows + 2 features are added: indexes 0 to nRows pass and the last one fails. With
            // 100 OneCode rows, for example, there are 101 good codes and a 102nd that is NG.
            for (int i = 0; i <= nRows + 1; i++)
            {
                bool isGood = i <= nRows;
                if (nFromID == 60000)
                {
                    // The NG blob's limits 3000~4000 exclude the area 2400 that the other tests
                    // measure on this image.
                    bench.AddBlob(i + 1, isGood ? 2000 : 3000, 4000);
                }
                else if (nFromID == 60002)
                {
                    // The NG code expects a text other than the one in the image.
                    bench.AddOneCode(isGood ? TestBench.BarText : "VF-2026-0043", "");
                }
                else
                {
                    bench.AddTwoCode(isGood ? TestBench.QrText : "Halcon", "");
                }
            }

            // The part must fail even though the NG feature has no row on its page.
            Assert.False(bench.Inspect());
        }

        [Fact]
        public void Job6_ShowsAndEditsTheBlobShapesOnTheDrawingArea()
        {
            TestBench bench = new TestBench();
            DrawArea drawArea = bench.drawArea;
            ResultBlob resultBlob = bench.handle.resultFeatures.resultBlob;
            bench.AddBlob(1, 2000, 3000);
            bench.AddBlob(2, 2000, 3000);

            // Each blob becomes a shape under tool number 60000, with its ID as serial number.
            resultBlob.DrawAllRectangle(bench.handle.visionFeatures.featuresBlobList);
            Assert.Equal("60000 1 {X=20,Y=20,Width=80,Height=60};60000 2 {X=20,Y=20,Width=80,Height=60}", Shapes(drawArea));
            // With two blobs present, serial 2 leaves the Pointer tool active, while serial 3 arms
            // the Rectangle tool with tool number 60000, name Blob and serial 3.
            resultBlob.CommandRectangle(2, "Blob");
            Assert.Equal(DrawToolType.Pointer, drawArea.ActiveTool);
            resultBlob.CommandRectangle(3, "Blob");
            Assert.Equal("Rectangle 60000 Blob 3", drawArea.ActiveTool + " " + drawArea.nFromID + " " + drawArea.ActiveToolName + " " + drawArea.serialNumber);
            resultBlob.CommandPointer(0);
            Assert.Equal(DrawToolType.Pointer, drawArea.ActiveTool);
            resultBlob.SelectDrawMeasureHighlight(2);
            Assert.Equal(2, drawArea.highlightObject.SerialNumber);
            // Removing serial 2 and adding a circle with serial 5 leaves the blob 1 rectangle
            // first and the circle second.
            resultBlob.DrawMeasureSurplusDel(2);
            resultBlob.DrawCircular(0, 5, new Rectangle(1, 1, 8, 8));
            Assert.Equal("60000 1 {X=20,Y=20,Width=80,Height=60};60000 5 {X=1,Y=1,Width=8,Height=8}", Shapes(drawArea));
            Assert.IsType<DrawCircle>(drawArea.listDrawObject[1]);

            FunctionLocationList listLoca = new FunctionLocationList();
            listLoca.Add(Location(1, new Rectangle(30, 30, 60, 40), new Rectangle(0, 0, 200, 200)));
            listLoca.Add(Location(2, new Rectangle(5, 5, 5, 5), new Rectangle(0, 0, 50, 50)));
            // Only the location with ID 2 is drawn: its location rectangle in yellow and its
            // search rectangle in blue, each named with the ID.
            resultBlob.DrawResultLoca(2, listLoca);
            Assert.Equal("Loca2 {X=5,Y=5,Width=5,Height=5} Yellow;Sear2 {X=0,Y=0,Width=50,Height=50} Blue", Results(drawArea));
            resultBlob.DrawResultClear();
            Assert.Empty(drawArea.listDrawResult);
            resultBlob.DrawObjectCopySwitch(true);
            Assert.True(drawArea.bCopySwitch);
            resultBlob.DrawAllDel();
            Assert.Empty(drawArea.listDrawObject);
        }

        [Fact]
        public void Job6_TheOtherToolsDrawUnderTheirOwnToolNumbers()
        {
            TestBench bench = new TestBench();
            DrawArea drawArea = bench.drawArea;
            ResultFeatures results = bench.handle.resultFeatures;
            bench.AddLogo();
            bench.AddOneCode("", "");
            bench.AddTwoCode("", "");

            // Each tool draws its own default rectangle under its own number: 60001 for the logo,
            // 60002 for the bar code and 60003 for the two-dimensional code.
            results.resultLogo.DrawAllRectangle(bench.handle.visionFeatures.featuresLogoList);
            results.resultOneCode.DrawAllRectangle(bench.handle.visionFeatures.featuresOneCodeList);
            results.resultTwoCode.DrawAllRectangle(bench.handle.visionFeatures.featuresTwoCodeList);
            Assert.Equal("60001 1 {X=20,Y=20,Width=80,Height=60};60002 1 {X=120,Y=10,Width=260,Height=100};60003 1 {X=20,Y=110,Width=140,Height=140}", Shapes(drawArea));
            results.resultLogo.CommandRectangle(2, "Logo");
            Assert.Equal("Rectangle 60001 Logo 2", drawArea.ActiveTool + " " + drawArea.nFromID + " " + drawArea.ActiveToolName + " " + drawArea.serialNumber);
            // Each tool arms its own drawing tool type for CommandRectangle and its own pointer
            // for CommandPointer.
            results.resultOneCode.CommandRectangle(2, "OneCode");
            Assert.Equal("MeasureAffixationRectangle 60002 OneCode 2", drawArea.ActiveTool + " " + drawArea.nFromID + " " + drawArea.ActiveToolName + " " + drawArea.serialNumber);
            results.resultTwoCode.CommandRectangle(2, "TwoCode");
            Assert.Equal("toolMeasurementRectangle 60003 TwoCode 2", drawArea.ActiveTool + " " + drawArea.nFromID + " " + drawArea.ActiveToolName + " " + drawArea.serialNumber);
            results.resultOneCode.CommandPointer();
            Assert.Equal(DrawToolType.CapturePointer, drawArea.ActiveTool);
            results.resultTwoCode.CommandPointer();
            Assert.Equal(DrawToolType.toolPointer, drawArea.ActiveTool);
            // Highlighting serial 1 through the TwoCode tool finds the shape with tool number
            // 60003, not the logo's shape that also has serial 1.
            results.resultTwoCode.SelectDrawMeasureHighlight(1);
            Assert.Equal(60003, drawArea.highlightObject.nFromID);
            // Deleting serial 1 through the two code tools removes only their shapes; the logo's
            // serial 1 stays.
            results.resultTwoCode.DrawMeasureSurplusDel(1);
            results.resultOneCode.DrawMeasureSurplusDel(1);
            Assert.Equal("60001 1 {X=20,Y=20,Width=80,Height=60}", Shapes(drawArea));
        }

        [Fact]
        public void Job7_PreviewsAThresholdOnTheTemplateImage()
        {
            TestBench bench = new TestBench();
            Rectangle rect = new Rectangle(20, 20, 80, 60);

            // The thresholded template goes to the camera's threshold buffer, and the drawing area
            // is pointed at that buffer.
            bench.handle.resultFeatures.resultBlob.PinThShellValue(0, rect, 128);
            Assert.Equal(bench.camera.intPtrTHImageBuffer, bench.drawArea.templateData);
            // in the rectangle the dark blob and the light ground become 0 and 255; outside it nothing changes
            Assert.Equal("0 255 235", Pixels(bench.drawArea.templateData, new Point(40, 40), new Point(22, 22), new Point(5, 5)));

            // The double threshold sets pixels within 0..100 to 255 and the rest to 0 inside the
            // rectangle. The dark blob becomes 255 and the light ground 0, the reverse of the
            // single threshold, while the pixel outside stays 235.
            bench.handle.resultFeatures.resultTwoCode.PinThShellDoubleValue(0, rect, 0, 100);
            Assert.Equal("255 0 235", Pixels(bench.drawArea.templateData, new Point(40, 40), new Point(22, 22), new Point(5, 5)));
        }

        [Fact]
        public void Job8_TrialRunsTheToolsOnTheTemplateImage()
        {
            TestBench bench = new TestBench();
            // The taught rectangle lies inside the search rectangle, so the location counts as
            // found, with its centre at (30 + 60/2, 30 + 40/2) = (60, 50).
            bench.functionHandle.visionFunction.functionLocationList.Add(Location(1, new Rectangle(30, 30, 60, 40), new Rectangle(0, 0, 200, 200)));
            BlobPara para = new BlobPara();
            para.rect = new Rectangle(20, 20, 80, 60);
            para.nThMax = 100;
            para.nAreaMax = 100000;
            para.nAreaTolMin = 2000;
            para.nAreaTolMax = 3000;
            List<int> listLocaID = new List<int> { 0 };
            ResultFeatures results = bench.handle.resultFeatures;

            List<BlobResult> listBlobResult;
            results.resultBlob.GaugeBlob(0, listLocaID, new List<BlobPara> { para }, bench.functionHandle, out listBlobResult);
            Assert.Equal("2400 True", listBlobResult[0].nArea + " " + listBlobResult[0].bOK);
            // the location's cross at its centre, green: found
            Assert.Equal("{X=60,Y=50,Width=2,Height=2} Green", bench.drawArea.listDrawResult[0].rect + " " + bench.drawArea.listDrawResult[0].color.Name);

            // GaugeLogo takes the same BlobPara and measures the same area, 2400.
            results.resultLogo.GaugeLogo(0, listLocaID, new List<BlobPara> { para }, bench.functionHandle, out listBlobResult);
            Assert.Equal("2400 True", listBlobResult[0].nArea + " " + listBlobResult[0].bOK);

            List<BarCodeResult> listBarCodeResult;
            bench.AddOneCode(TestBench.BarText, "");
            // The code readers take the feature list itself; the OneCode feature expects BarText,
            // so its result is True.
            results.resultOneCode.CheckTowDCode(0, listLocaID, bench.handle.visionFeatures.featuresOneCodeList, bench.functionHandle, out listBarCodeResult);
            Assert.Equal("VF-2026-0042 True", listBarCodeResult[0].strResult + " " + listBarCodeResult[0].bOK);

            List<TowDCodeResult> listTowDCodeResult;
            // The QR code must contain Halcon, which its text lacks, so the result is NG although
            // the text is read.
            bench.AddTwoCode("", "Halcon");
            results.resultTwoCode.CheckTowDCode(0, listLocaID, bench.handle.visionFeatures.featuresTwoCodeList, bench.functionHandle, out listTowDCodeResult);
            Assert.Equal("VisionFeatures QR False", listTowDCodeResult[0].strResult + " " + listTowDCodeResult[0].bOK);
            Assert.Equal(bench.camera.GetModeImage(), bench.drawArea.templateData);
        }

        [Fact]
        public void Job9_TopViewCollectsEachBlobsResultAndTheState()
        {
            TestBench bench = new TestBench();
            bench.AddBlob(1, 2000, 3000);
            // The second blob's limits 3000~4000 exclude 2400, so its result is NG, and
            // isResultState, passed in true, comes back false.
            bench.AddBlob(2, 3000, 4000);
            bench.handle.UpdateData();
            List<BlobResult> listBlobResult = new List<BlobResult>();
            bool isResultState = true;

            bench.handle.resultFeatures.resultBlob.ResultTopView(0, bench.classMeasure, bench.listIsFindLoca, bench.functionHandle, listBlobResult, new object(), ref isResultState);

            Assert.Equal("2400 True;2400 False", string.Join(";", listBlobResult.Select(r => r.nArea + " " + r.bOK)));
            Assert.False(isResultState);
        }

        // the first five words of each feature line: tool, ID, Name with its index, location, rectangle
        private static string Features(VisionFeaturesHandle handle)
        {
            // Lines of two words or fewer, such as a list's "Blob True" line, are dropped so that
            // only feature lines remain.
            return string.Join(";", TestBench.Features(handle.visionFeatures).Split('\n').Select(line => line.Split(' ')).Where(words => words.Length > 2).Select(words => string.Join(" ", words.Take(5))));
        }

        private static string Attributes(XElement element, params string[] names)
        {
            return string.Join(" ", names.Select(name => (string)element.Attribute(name)));
        }

        private static string Shapes(DrawArea drawArea)
        {
            // Every shape is cast to DrawRectangle, including the DrawCircle made in Job6, so
            // DrawCircle must derive from DrawRectangle or the cast throws.
            return string.Join(";", drawArea.listDrawObject.Select(o => o.nFromID + " " + o.SerialNumber + " " + ((DrawRectangle)o).GetImageRectangle()));
        }

        private static string Results(DrawArea drawArea)
        {
            return string.Join(";", drawArea.listDrawResult.Select(r => r.Name + " " + r.rect + " " + r.color.Name));
        }

        private static string Pixels(IntPtr image, params Point[] points)
        {
            // The image is read as one byte per pixel in rows of TestBench.Width bytes, so point
            // (40, 40) is byte 40 × Width + 40.
            return string.Join(" ", points.Select(p => Marshal.ReadByte(image, p.Y * TestBench.Width + p.X)));
        }

        private static FunctionLocationHelper Location(int id, Rectangle locaRect, Rectangle searchRect)
        {
            // The angles and the score stay at their default 0.
            FunctionLocationHelper location = new FunctionLocationHelper();
            location.ID = id;
            location.locaRect = locaRect;
            location.searchRect = searchRect;
            return location;
        }
    }
}
