// Stand-in for the charting library com.ixnerel.chart2dwpf6: a label with a short marker text and a long note text.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A label showing a short string (a marker) and holding a long string (the note);
    /// LongStringEnable shows the long one instead.</summary>
    public class NotesLabel : ChartLabel
    {
        string shortString = "";
        string longString = "";
        bool longStringEnable;

        public NotesLabel() { }

        public string ShortString { get { return shortString; } set { shortString = value ?? ""; UpdateText(); } }

        public string LongString { get { return longString; } set { longString = value ?? ""; UpdateText(); } }

        /// <summary>True shows the long string, false the short one.</summary>
        public bool LongStringEnable { get { return longStringEnable; } set { longStringEnable = value; UpdateText(); } }

        /// <summary>Index of the note in the string array it belongs to.</summary>
        public int StringIndex { get; set; }

        void UpdateText()
        {
            textString = longStringEnable ? longString : shortString;
        }

        /// <summary>True when mouseLocation (device pixels) lies in the label's bounding box; then
        /// nearestPointData gets the label location and StringIndex.</summary>
        public bool CheckIntersection(Point2D mouseLocation, NearestPointData nearestPointData)
        {
            PreCalcTextBoundingBox();
            bool hit = ChartObjEnable != 0 && boundingBoxRect.Contains(mouseLocation);
            if (hit && nearestPointData != null)
            {
                nearestPointData.NearestPoint = location.Clone();
                nearestPointData.NearestPointIndex = StringIndex;
                nearestPointData.NearestPointValid = true;
            }
            return hit;
        }

        /// <summary>Takes the short or long string as text and works out the bounding box.</summary>
        public override void Draw()
        {
            UpdateText();
            base.Draw();
        }

        public void Copy(NotesLabel source)
        {
            if (source == null) return;
            base.Copy(source);
            shortString = source.shortString;
            longString = source.longString;
            longStringEnable = source.longStringEnable;
            StringIndex = source.StringIndex;
        }

        public override object Clone()
        {
            NotesLabel l = new NotesLabel();
            l.Copy(this);
            return l;
        }
    }
}
