/*
 * Extends the base data tooltip for SPC charts. When the cursor's coordinate system belongs to one
 * of the three charts of an SPCChartBase and the mouse lies inside its plot area, the default
 * tooltip text gets extra lines from the attached SPCControlChartData. Each enable flag adds one
 * block for the nearest point's index: sample values, calculated values, process capability values
 * or word-wrapped notes. The text is then placed at the cursor and moved to stay inside the
 * component before it is drawn. A mouse press on a point whose Y equals a primary or secondary
 * calculated value raises SPCDataToolTipEventHandler with that index's records and time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Diagnostics;
using System.Windows.Markup;
using ArrayList = System.Collections.ArrayList;
using com.ixnerel.chart2dwpf6;


namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// SPCDataToolTip class.
    /// </summary>

    public class SPCDataToolTip : DataToolTip
    {
        // Tooltip preferences.
        internal bool enableCategoryValues = false;
        /// <summary>
        /// All extra blocks are off by default, so until a flag is set the tooltip shows only the
        /// base text.
        /// </summary>
        internal bool enableCalculatedValues = false;
        internal bool enableProcessCapabilityValues = false;
        internal bool enableNotesString = false;

        /// <summary>
        /// Source of every extra value. When it is null, each block builder returns an empty string
        /// and the record getters return null.
        /// </summary>
        internal SPCControlChartData chartData = null;

        internal SPCDataToolTipEventDelegate spcDataToolTipEventHandler = null;

        /// <summary>
        /// Format saved when a handler is first assigned and restored when it is cleared. Clearing
        /// the handler on a new object sets the format to 3.
        /// </summary>
        internal int oldToolTipFormat = 3;

        public SPCDataToolTip()
        {
        }

        public SPCDataToolTip(SPCControlChartData spcdata)
        {
            chartData = spcdata;
        }

        // Copies attributes and properties.
        public void Copy(SPCDataToolTip source)
        {

            if (source != null)
            {
                // chartData is shared by reference, so the copy reads the same chart data.
                base.Copy(source);
                enableCategoryValues = source.enableCategoryValues;
                enableCalculatedValues = source.enableCalculatedValues;
                enableProcessCapabilityValues = source.enableProcessCapabilityValues;
                chartData = source.chartData;
            }
        }

        protected string GetNotesString(int index)
        {
            string retval = "";

            if (chartData != null)
            {
                string desc = "";

                desc = chartData.NotesHeader;

                string notestring = chartData.GetNotesString(index);

                // The block begins with a newline: a header of Notes and a note of ok give a
                // newline followed by Notes - ok.
                retval = "\n" + desc + " - " + notestring;

            }

            return retval;
        }

        protected string GetProcessCapabilityValuesString(int index)
        {
            string retval = "";

            if (chartData != null)
            {
                int num = chartData.NumProcessCapabilityValues;
                string desc = "";
                string dstring = "";
                // Adds one line per process capability record, in list order, with each value
                // taken at this point index. Two records give two newline-prefixed lines, such as
                // A = 1.2 and B = 3.4.
                for (int i = 0; i < num; i++)
                {
                    desc = ((SPCProcessCapabilityRecord)chartData.processCapabilityValues[i]).ValueDescription;
                    double val = chartData.GetProcessCapabilityValue(i, index);

                    // The Y value template is fetched again on each pass and its NumericValue
                    // overwritten, so these values are formatted like the tooltip's Y value. A
                    // null template skips the value, and a template that is not a NumericLabel
                    // makes the cast throw.
                    NumericLabel template = (NumericLabel)GetYValueTemplate();
                    if (template != null)
                    {
                        template.NumericValue = val;
                        string str = template.GetTextString();

                        dstring = "\n" + desc + " = " + str;

                        retval = retval + dstring;
                    }

                }
            }

            return retval;
        }

        protected string GetCategoryValuesString(int index)
        {
            string retval = "";

            if (chartData != null)
            {
                int numcategories = chartData.NumSampleCategories;
                string desc = "";
               
                // The loop count comes from numberSamplesPerSubgroup for this point. A point with
                // 3 samples lists only sampledValues 0 to 2, and index must lie within that array.
                for (int i = 0; i < chartData.numberSamplesPerSubgroup[index]; i++)
                {
                    desc = ((SPCSampledValueRecord)chartData.sampledValues[i]).ValueDescription;
                    double val = chartData.GetSampledValue(i, index);

                    NumericLabel template = (NumericLabel)GetYValueTemplate();
                    if (template != null)
                    {
                        template.NumericValue = val;
                        string str = template.GetTextString();

                        retval = retval + "\n" + desc + " = " + str;

                    }

                }
            }

            return retval;
        }

        protected string GetCalculatedValuesString(int index)
        {
            string retval = "";

            if (chartData != null)
            {
                int num = chartData.NumCalculatedValues;
                string desc = "";

                for (int i = 0; i < num; i++)
                {
                    desc = ((SPCCalculatedValueRecord)chartData.calculatedValues[i]).ValueDescription;
                    double val = chartData.GetCalculatedValue(i, index);

                    NumericLabel template = (NumericLabel)GetYValueTemplate();
                    if (template != null)
                    {
                        template.NumericValue = val;
                        string str = template.GetTextString();

                        retval = retval + "\n" + desc + " = " + str;

                    }

                }
            }

            return retval;
        }

        private bool IsTooltipInChart(SPCChartObjects chartobj, PhysicalCoordinates coords)
        {
            bool retval = false;

            // True only when the chart exists and is displayed, its PEventTransform1 equals the
            // selected coordinate system, and the mouse is in that system's plot rectangle. This
            // ties the tooltip to the chart under the cursor.
            if ((chartobj != null) && (coords != null) && (chartobj.DisplayChart == true) && ((chartobj.PEventTransform1 == coords)) && (coords.GetPlotRect().Contains(MousePos)))
            {

                retval = true;
            }

            return retval;
        }

        private void DrawSPCDataToolTip()
        {
            bool outsideCharts = true;

            // With no selected dataset there is no nearest point to describe, so nothing is drawn.
            if (GetSelectedDataset() == null)
                return;

            // The component must be an SPCChartBase; any other type makes this cast throw.
            SPCChartBase spcchartbase = (SPCChartBase)ChartObjComponent;

            PhysicalCoordinates currentcoords = GetSelectedCoordinateSystem();

            bool inPrimaryChart = IsTooltipInChart(spcchartbase.PrimaryChart, currentcoords);
            bool inSecondaryChart = IsTooltipInChart(spcchartbase.SecondaryChart, currentcoords);
            bool inThirdChart = IsTooltipInChart(spcchartbase.ThirdChart, currentcoords);

            if (inPrimaryChart || inSecondaryChart || inThirdChart)
                outsideCharts = false;

            if (outsideCharts == true)
                return;

            // This one index drives every extra block, so all the values shown belong to the same
            // point.
            int index = GetNearestPoint().GetNearestPointIndex();

            string tooltiptext = MakeDefaultDataToolTipString();

            if (enableCategoryValues)
                tooltiptext = tooltiptext + GetCategoryValuesString(index);

            if (enableCalculatedValues)
                tooltiptext = tooltiptext + GetCalculatedValuesString(index);

            if (enableProcessCapabilityValues)
                tooltiptext = tooltiptext + GetProcessCapabilityValuesString(index);

            if (enableNotesString)
            {
                string notestext = "";
                notestext = GetNotesString(index);

                // Only the notes are wrapped to TooltipMaxWidth. A leading newline is then ensured
                // so the notes start on their own line.
                notestext = ChartSupport.WordWrap(notestext, TooltipMaxWidth);

                if ((notestext.Length > 0) && (notestext[0] != '\n'))
                    notestext = "\n" + notestext;

                tooltiptext = tooltiptext + notestext;
            }

            TextTemplate.SetTextString(tooltiptext);

            if (tooltiptext.Length > 0)
            {
                PhysicalCoordinates coords = GetSelectedCoordinateSystem();
                ((GraphObj)TextTemplate).SetChartObjScale(coords);
                // The cursor position is converted from physical to device units, which are the
                // units the bounds checks against ActualWidth use below.
                Point2D drawcursorpos = coords.ConvertCoord(PhysicalCoordinates.PHYSICAL_TO_DEVICE, GetActualCursorPosition(), GetSelectedPlotObj().GetPositionType());
                double xpos = drawcursorpos.X;
                double ypos = drawcursorpos.Y;

                ((GraphObj)TextTemplate).SetLocation(xpos, ypos, 0);
                // The box is measured after the first SetLocation, so its width and height are
                // known for the checks that follow.
                TextTemplate.PreCalcTextBoundingBox();

                // Keep the tooltip inside the chart component.
                if ((ypos - TextTemplate.BoundingBoxRect.Height) < 1)
                    ypos = ypos + TextTemplate.BoundingBoxRect.Height;

                // Moves the box left when it would pass the right edge. At x 580, width 100 and
                // ActualWidth 600, 680 exceeds 599, so x becomes 480. The vertical check works the
                // same way: at y 20 and height 50, 20 minus 50 is below 1, so y becomes 70.
                if ((xpos + TextTemplate.BoundingBoxRect.Width) > (ChartObjComponent.ActualWidth - 1))
                    xpos = xpos - TextTemplate.BoundingBoxRect.Width;

                ((GraphObj)TextTemplate).SetLocation(xpos, ypos, 0);
                ((GraphObj)TextTemplate).SetChartObjEnable(1);
                ((GraphObj)TextTemplate).ChartObjComponent = ChartObjComponent;
                ((GraphObj)TextTemplate).Draw();
                // Set only when text was actually drawn.
                TooltipActive = true;
            }

        }


        /// <summary>
        /// Returns every record in chartData.sampledValues as a new array in list order. The
        /// records themselves are the same objects the list holds.
        /// </summary>
        protected SPCSampledValueRecord[] GetSampledValueRecords(int index)
        {
            SPCSampledValueRecord[] retval = null;

            if (chartData != null)
            {
                int numsamples = chartData.sampledValues.Count;

                retval = new SPCSampledValueRecord[numsamples];

                for (int i = 0; i < numsamples; i++)
                {
                    SPCSampledValueRecord sampvalrec = (SPCSampledValueRecord)chartData.sampledValues[i];

                    retval[i] = sampvalrec;
                }

            }

            return retval;
        }

 
         /// <summary>
         /// Same pattern for chartData.calculatedValues: a new array of the same record objects.
         /// </summary>
         protected SPCCalculatedValueRecord[] GetCalculatedValueRecords(int index)
        {
            SPCCalculatedValueRecord[] retval = null;

            if (chartData != null)
            {
                int numvalues = chartData.calculatedValues.Count;

                retval = new SPCCalculatedValueRecord[numvalues];

                for (int i = 0; i < numvalues; i++)
                {
                    SPCCalculatedValueRecord calcvalrec = (SPCCalculatedValueRecord)chartData.calculatedValues[i];

                    retval[i] = calcvalrec;
                }

            }

            return retval;
        }
        // Executes when the mouse is pressed while on the Plot.
        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {
            // The base handling runs first, even when no handler is assigned.
            base.OnMouseDown(mouseevent);

            if (spcDataToolTipEventHandler == null)
                return;

            // Only a press of the button in ButtonMask can raise the event.
            if (GetMouseButtonPressed(mouseevent) == ButtonMask)
            {
                NearestPointData npd = GetNearestPoint();

                int closestpointindex = npd.NearestPointIndex;

                SPCCalculatedValueRecord[] calculatedvalrecords = GetCalculatedValueRecords(closestpointindex);

                // An empty primary value array has nothing to compare, so the press is ignored.
                if (calculatedvalrecords[chartData.primaryCalculatedVariableIndex].CalculatedValues.Length == 0)
                    return;

                double yval = calculatedvalrecords[chartData.primaryCalculatedVariableIndex].CalculatedValues[closestpointindex];

                // The secondary array is indexed at the same point, so it must be at least as long
                // as the primary one.
                double yval2 = calculatedvalrecords[chartData.secondaryCalculatedVariableIndex].CalculatedValues[closestpointindex];

                // Dispatch the event only if the nearest point is one of the plotted calculated values.
                if (npd.NearestPointValid == true)
                {
                    // Exact double equality is used, so the nearest point's Y must match a stored
                    // value exactly. With primary 5.2, secondary 1.1 and a nearest Y of 1.1, the
                    // event goes out with ClickedChart 1. When both values equal the Y, the
                    // primary wins with 0.
                    if ((yval == npd.NearestPoint.Y) || (yval2 == npd.NearestPoint.Y))
                    {
                        if (spcDataToolTipEventHandler != null)
                        {
                            SPCSampledValueRecord[] sampledvalrecords = GetSampledValueRecords(closestpointindex);
                            // The event carries all sampled records, the time at the clicked index
                            // and the index itself.
                            DateTime selectedtime = chartData.GetTimeValue(closestpointindex).GetDateTimeValue();

                            SPCDataToolTipEventArgs ce = new SPCDataToolTipEventArgs(sampledvalrecords, selectedtime, closestpointindex);

                            ce.ClickedChart = (yval == npd.NearestPoint.Y) ? 0 : 1;
                            ce.ClickedValue = npd.NearestPoint.Y;
                            spcDataToolTipEventHandler(this, ce);
                        }
                    }
                }
            }
        }


         ///<summary>
        ///Draws the datatooltip on the chart component.
        ///</summary>	
        public override void Draw()
        {
            // All drawing is handed to DrawSPCDataToolTip, which returns without drawing when no
            // dataset is selected or the cursor is outside every chart.
            DrawSPCDataToolTip();
        }

        ///<summary>
        ///Returns a copy of this object.
        ///</summary>	
        public override object Clone()
        {
            // The new tooltip starts with null chartData; Copy then gives it this tooltip's
            // chartData.
            SPCDataToolTip temp = new SPCDataToolTip();
            temp.Copy(this);
            return temp;
        }

        ///<summary>
        ///Tooltip displays category measured values from the input data.
        ///</summary>	
        public bool EnableCategoryValues
        {
            get { return enableCategoryValues; }
            set { enableCategoryValues = value; }
        }

        ///<summary>
        ///Tooltip displays calculated values from the input data. Control limit values, means,
        ///ranges, etc.
        ///</summary>	
        public bool EnableCalculatedValues
        {
            get { return enableCalculatedValues; }
            set { enableCalculatedValues = value; }
        }

        ///<summary>
        ///Tooltip displays process capability values directly calculated from the measured data. Cpu, Cpl, Sigma level, DPM, etc.
        ///</summary>	
        public bool EnableProcessCapabilityValues
        {
            get { return enableProcessCapabilityValues; }
            set { enableProcessCapabilityValues = value; }
        }

        public SPCControlChartData ChartData
        {
            get { return chartData; }
            set { chartData = value; }
        }

        public bool EnableNotesString
        {
            get { return enableNotesString; }
            set { enableNotesString = value; }
        }

        /// <summary>
        /// Event dispatched when the mouse is pressed on a valid nearest point.
        /// </summary>
        public SPCDataToolTipEventDelegate SPCDataToolTipEventHandler
        {
            get { return spcDataToolTipEventHandler; }

            set
            {
                // Assigning a handler saves the current tooltip format and sets it to 0; assigning
                // null restores the saved format. Replacing one handler with another keeps the
                // format saved by the first.
                bool hadHandler = spcDataToolTipEventHandler != null;
                spcDataToolTipEventHandler = value;

                // Switch the tooltip format while a handler is assigned.
                if (spcDataToolTipEventHandler != null)
                {
                    if (!hadHandler) oldToolTipFormat = DataToolTipFormat;
                    DataToolTipFormat = 0;
                }
                else
                {
                    DataToolTipFormat = oldToolTipFormat;
                }
            }
        }
    } // End of SPCDataToolTip

}
