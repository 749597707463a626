/*
 * Checks the rules beneath the job tests. A feature outside its limits or expected text turns its
 * row, page and drawing NG, and a switched-off list is skipped and loses its page. A feature tied
 * to a found location is measured where the part lies, and failing shape edits or threshold
 * previews only prompt. Each test builds a TestBench, adds features, runs Inspect or one handle
 * call, and asserts on rows, pages, draw results or the prompt text.
 */
using System;
using System.Drawing;
using DrawTools;
using MeasurementDll;
using Xunit;

namespace VisionFeatures.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void BlobAreaOutsideItsRangeIsNgAndClearsTheState()
        {
            TestBench bench = new TestBench();
            // Limits 3000~4000 exclude the measured area 2400, so the row is False with counts
            // 1/0/1, the page is NG and the result is drawn red.
            bench.AddBlob(1, 3000, 4000);

            Assert.False(bench.Inspect());

            Assert.Equal("Blob1 2400 3000~4000 False 1/0/1", bench.Row(60000, 0));
            Assert.False(bench.Page(60000).isGood);
            Assert.Contains(bench.drawArea.listDrawResult, r => r.color == Color.Red);
        }

        [Fact]
        public void CodeThatDiffersFromItsExpectedTextOrLacksTheTextItMustContainIsNg()
        {
            TestBench bench = new TestBench();
            bench.AddOneCode("VF-2026-0043", "");
            // The bar code expects a text other than the one read. The QR code must contain Halcon
            // and has an empty expected text, which leaves its expected column blank in the row.
            bench.AddTwoCode("", "Halcon");

            Assert.False(bench.Inspect());

            Assert.Equal("OneCode1 VF-2026-0042 VF-2026-0043 False 1/0/1", bench.Row(60002, 0));
            Assert.Equal("TwoCode1 VisionFeatures QR  False 1/0/1", bench.Row(60003, 0));
            Assert.False(bench.Page(60002).isGood);
        }

        [Fact]
        public void ListSwitchedOffIsSkippedAndLosesItsResultPage()
        {
            TestBench bench = new TestBench();
            bench.AddBlob(1, 3000, 4000);
            bench.AddOneCode("VF-2026-0043", "");
            bench.AddTwoCode(TestBench.QrText, "");
            bench.handle.UpdateData();
            // An empty file name still builds one page for each of the three lists that hold
            // features.
            bench.handle.initResultData(0, "");
            Assert.Equal(3, bench.measureDataList.Count);
            // With both lists switched off, Inspect skips them, so the run passes and their pages
            // are removed although they were built above.
            bench.handle.visionFeatures.featuresBlobList.isCheck = false;
            bench.handle.visionFeatures.featuresOneCodeList.isCheck = false;

            // the Blob and the code would be NG
            Assert.True(bench.Inspect());

            Assert.Null(bench.Page(60000));
            Assert.Null(bench.Page(60002));
            Assert.Equal("TwoCode1 VisionFeatures QR VisionFeatures QR True 1/1/0", bench.Row(60003, 0));
        }

        [Fact]
        public void FeatureTiedToAFoundLocationIsMeasuredWhereThePartWasFound()
        {
            // the part lies 20 to the left of and 100 below where it was taught
            TestBench bench = new TestBench(-20, 100);
            // Each feature is tied to location 1, whose found offset (-20, 100) matches this
            // bench's shift of the part, so each measurement lands on the part.
            bench.AddBlob(1, 2000, 3000).nLocaID = 1;
            bench.AddOneCode(TestBench.BarText, "").nLocaID = 1;
            bench.AddTwoCode(TestBench.QrText, "").nLocaID = 1;
            bench.functionHandle.resultFunction.resultLocation.listLocation.Add(new Location(-20, 100));
            bench.listIsFindLoca.Add(true);

            Assert.True(bench.Inspect());
            Assert.Equal("Blob1 2400 2000~3000 True 1/1/0", bench.Row(60000, 0));
            Assert.Equal("OneCode1 VF-2026-0042 VF-2026-0042 True 1/1/0", bench.Row(60002, 0));
            Assert.Equal("TwoCode1 VisionFeatures QR VisionFeatures QR True 1/1/0", bench.Row(60003, 0));

            // not found: measured where it was taught, where the part is not
            bench.listIsFindLoca[0] = false;
            // The second run adds to the first, giving 2/1/1. Where the part is not, the blob area
            // is 0 and the codes read an empty text.
            Assert.False(bench.Inspect());
            Assert.Equal("Blob1 0 2000~3000 False 2/1/1", bench.Row(60000, 0));
            Assert.Equal("OneCode1  VF-2026-0042 False 2/1/1", bench.Row(60002, 0));
            Assert.Equal("TwoCode1  VisionFeatures QR False 2/1/1", bench.Row(60003, 0));
        }

        [Fact]
        public void ShapeOfNoToolPromptsThatTheChangeFailed()
        {
            TestBench bench = new TestBench();
            // Tool number 59999 matches none of 60000 to 60003, so each of the three operations
            // prompts its own failure text and no blob is added.
            DrawRectangle shape = new DrawRectangle(59999, 1, "shape", new Rectangle(1, 2, 3, 4));
            FrmBlob frm = new FrmBlob(bench.handle);

            Assert.Equal("图形修改失败！", TestBench.Prompts(() => bench.handle.CreateAlter(shape, frm)).Trim());
            Assert.Equal("图形删除失败！", TestBench.Prompts(() => bench.handle.Del(shape, frm)).Trim());
            Assert.Equal("图形复制失败！", TestBench.Prompts(() => bench.handle.Paste(shape, frm)).Trim());
            Assert.Equal(0, bench.handle.visionFeatures.featuresBlobList.Count);
        }

        [Fact]
        public void ThresholdPreviewWithoutATemplatePromptsForOne()
        {
            TestBench bench = new TestBench(0, 0, false);
            Rectangle rect = new Rectangle(20, 20, 80, 60);

            string prompts = TestBench.Prompts(() =>
            {
                bench.handle.resultFeatures.resultLogo.PinThShellValue(0, rect, 128);
                bench.handle.resultFeatures.resultOneCode.PinThShellDoubleValue(0, rect, 0, 100);
            });

            // Each preview prompts once, so the message appears twice. Carriage returns are
            // removed so the comparison holds for either line ending, and neither the drawing area
            // nor the threshold buffer gets an image.
            Assert.Equal("模板图不能为空，请先保存模板图！\n模板图不能为空，请先保存模板图！", prompts.Trim().Replace("\r", ""));
            Assert.Equal(IntPtr.Zero, bench.drawArea.templateData);
            Assert.Equal(IntPtr.Zero, bench.camera.intPtrTHImageBuffer);
        }
    }
}
