// Stand-in for the vision program's result file (FileOperation.ResultFile), which is not in this repository.
// The file is text, a line "name=Count,okCount" a count: name is the camera index for the camera's totals
// ("0=120,117") and "index_key" for one result row ("0_60000_1=120,118"). A missing file or line gives zeros.
using System.IO;

namespace FileOperation
{
    public class ResultFile
    {
        private static ResultFile _instance = new ResultFile();

        public static ResultFile Instance
        { get { return _instance; } }

        public ParamItem read(int index, string filePath)
        {
            return Find(index.ToString(), filePath);
        }

        public ParamItem read(int index, string key, string filePath)
        {
            return Find(index + "_" + key, filePath);
        }

        private ParamItem Find(string name, string filePath)
        {
            ParamItem paramItem = new ParamItem();
            if (!File.Exists(filePath))
            {
                return paramItem;
            }
            foreach (string line in File.ReadAllLines(filePath))
            {
                string[] parts = line.Split('=');
                if (parts.Length == 2 && parts[0].Trim() == name)
                {
                    string[] counts = parts[1].Split(',');
                    paramItem.Count = int.Parse(counts[0]);
                    paramItem.okCount = int.Parse(counts[1]);
                }
            }
            return paramItem;
        }
    }
}
