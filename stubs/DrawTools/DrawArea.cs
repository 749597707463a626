// Plain stand-in for the vision program's drawing canvas (DrawTools.DrawArea): it paints nothing.
// It keeps what it is told in public members that a caller can read back: the tool settings,
// the tools' shapes keyed by tool and id, the highlighted shape, the result shapes and the image shown.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
    public class DrawArea : UserControl
    {
        private bool _bCopySwitch;
        private DrawToolType _activeTool = DrawToolType.Pointer;
        private int _nFromID;
        private string _activeToolName;
        private int _serialNumber;
        private Color _lineColor;
        private int _lineWidth;
        private int _nMeasureId;
        private bool _isDisName;
        private List<DrawObject> _listDrawObject = new List<DrawObject>();
        private DrawObject _highlightObject;
        private List<DrawResultObject> _listDrawResult = new List<DrawResultObject>();
        private IntPtr _templateData = IntPtr.Zero;

        public bool bCopySwitch
        { get { return _bCopySwitch; } set { _bCopySwitch = value; } }

        public DrawToolType ActiveTool
        { get { return _activeTool; } set { _activeTool = value; } }

        public int nFromID
        { get { return _nFromID; } set { _nFromID = value; } }

        public string ActiveToolName
        { get { return _activeToolName; } set { _activeToolName = value; } }

        public int serialNumber
        { get { return _serialNumber; } set { _serialNumber = value; } }

        public Color LineColor
        { get { return _lineColor; } set { _lineColor = value; } }

        public int LineWidth
        { get { return _lineWidth; } set { _lineWidth = value; } }

        public int nMeasureId
        { get { return _nMeasureId; } set { _nMeasureId = value; } }

        public bool IsDisName
        { get { return _isDisName; } set { _isDisName = value; } }

        public List<DrawObject> listDrawObject
        { get { return _listDrawObject; } }

        public DrawObject highlightObject
        { get { return _highlightObject; } }

        public List<DrawResultObject> listDrawResult
        { get { return _listDrawResult; } }

        public IntPtr templateData
        { get { return _templateData; } }

        public void DrawRectangle(int id, int nMeasureId, string name, Rectangle rect, Color color, int nFromID, bool isDisName, bool isAlter)
        {
            DrawMeasureDel(nFromID, id);
            _listDrawObject.Add(new DrawRectangle(nFromID, id, name, rect));
        }

        public void DrawCircular(int id, Rectangle rect, Color color, int nFromID)
        {
            DrawMeasureDel(nFromID, id);
            _listDrawObject.Add(new DrawCircle(nFromID, id, rect));
        }

        public bool isDrawMeasureExist(int nFromID, int id)
        {
            return FindDrawObject(nFromID, id) != null;
        }

        public void DrawMeasureDel(int nFromID, int id)
        {
            _listDrawObject.Remove(FindDrawObject(nFromID, id));
        }

        public void DrawObjectAllClear()
        {
            _listDrawObject.Clear();
            _highlightObject = null;
        }

        public void SelectMeasureHighlight(int nFromID, int id)
        {
            _highlightObject = FindDrawObject(nFromID, id);
        }

        public void DrawObjectRefresh()
        {
            Refresh();
        }

        public void DrawResultRectangle(string name, int x, int y, int w, int h, int lineWidth, Color color, Point point)
        {
            _listDrawResult.Add(new DrawResultObject(name, new RectangleF(x, y, w, h), 0, color));
        }

        public void DrawResultCrossLine(string name, float x, float y, int size, int width, Color color)
        {
            _listDrawResult.Add(new DrawResultObject(name, new RectangleF(x, y, size, size), 0, color));
        }

        public void DrawResultRotateRectangle(string name, int x, int y, int w, int h, double angle, bool isOK)
        {
            _listDrawResult.Add(new DrawResultObject(name, new RectangleF(x, y, w, h), angle, isOK ? Color.Green : Color.Red));
        }

        public void DrawResultClear()
        {
            _listDrawResult.Clear();
        }

        public void SetTemplateData(IntPtr ptr)
        {
            _templateData = ptr;
        }

        private DrawObject FindDrawObject(int nFromID, int id)
        {
            foreach (DrawObject obj in _listDrawObject)
            {
                if (obj.nFromID == nFromID && obj.SerialNumber == id)
                {
                    return obj;
                }
            }
            return null;
        }
    }
}
