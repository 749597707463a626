// The example plays the host program's part and no more: it loads camera 0's features from a project XML file,
// prepares the result table, inspects a picture with them and prints the result pages.
using System;
using System.Collections.Generic;
using System.IO;
using CameraInterface;
using Common;
using DrawTools;
using HalconDotNet;
using MeasurementDll;
using VisionFeatures;
using VisionFunction;

namespace Example
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Example.exe project.xml picture.png");
                return 2;
            }
            HObject hImage = new HObject(args[1]);
            MeasureDataList measureDataList = new MeasureDataList();
            VisionFeaturesHandle handle = new VisionFeaturesHandle(new DrawArea(), new CameraBase(hImage), measureDataList);

            handle.LoadFromXML(new Helper.Xml(args[0]), 0);
            handle.UpdateData();
            // the counts kept so far: result.txt beside the project XML, zeros when there is none
            handle.initResultData(0, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), "result.txt"));

            ClassMeasure classMeasure = new ClassMeasure();
            classMeasure.SetImage(hImage.ptrImage, hImage.nWidth, hImage.nHeight);
            bool isResultState = true;
            handle.Result(0, hImage, classMeasure, new List<bool>(), new VisionFunctionHandle(), new object(), ref isResultState);

            for (int i = 0; i < measureDataList.Count; i++)
            {
                Console.WriteLine(measureDataList[i].Name);
                for (int n = 0; n < measureDataList[i].Count; n++)
                {
                    MeasureData row = measureDataList[i][n];
                    if (row.Name != null)
                    {
                        Console.WriteLine("  " + row.Name + "\t" + row.Value + "\t" + row.ActualValue + "\t" + row.isGood);
                    }
                }
            }
            Console.WriteLine("State: " + isResultState);
            return 0;
        }
    }
}
