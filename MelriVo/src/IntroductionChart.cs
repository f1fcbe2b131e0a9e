/*
 * Sets up a chart object that the caller passes in and fills it with simulated data. It first
 * initializes the chart with a type code, a subgroup size, the number of points in view and a time
 * step. It then sets the header text, layout, colors and which table rows are shown. Next it adds
 * 200 simulated subgroups, computes control limits, autoscales both Y ranges and rebuilds the
 * chart. All of this runs inside the constructor. The startTime field carries over between passes,
 * so calling InitializeChart again stamps new samples after the last ones.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;



using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class IntroductionChart
           {
        /// <summary>
        /// The chart is created by the caller and only referenced here; every setting below changes
        /// that shared instance.
        /// </summary>
        private SPCTimeVariableControlChart spcChart = null;
        /// <summary>
        /// A type code passed unchanged to InitSPCTimeVariableControlChart.
        /// </summary>
        private int charttype = 1;
        private int numsamplespersubgroup = 5;
        private int numdatapointsinview = 17;
        /// <summary>
        /// Timestamp for the next simulated sample. It moves forward by timeincrementminutes after
        /// each record, so 200 records span 200 × 15 = 3000 minutes, which is 50 hours.
        /// </summary>
        private ChartCalendar startTime = new ChartCalendar();
        private int timeincrementminutes = 15;

        public IntroductionChart(SPCTimeVariableControlChart tvc)
        {
            spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // The same timeincrementminutes passed here also spaces the simulated samples, so the
            // chart's time step and the data's time step agree.
            spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
            // Fractions of the control's width: the graph runs from 20% to 87.5% across.
            spcChart.GraphStartPosX = .20;
            spcChart.GraphStopPosX = 0.875;

            spcChart.ChartData.Title = "Variable Control Chart (X-Bar & R)";
            spcChart.ChartData.PartNumber = "283501";
            spcChart.ChartData.ChartNumber = "17";
            spcChart.ChartData.PartName = "Transmission Casing Bolt";
            spcChart.ChartData.Operation = "Threading";
            spcChart.ChartData.SpecificationLimits = "";
            spcChart.ChartData.TheOperator = "R. Halvorsen";
            spcChart.ChartData.Machine = "#11";
            spcChart.ChartData.Gage = "#8645";
            spcChart.ChartData.UnitOfMeasure = "0.0001 inch";
            spcChart.ChartData.ZeroEquals = "zero";
            spcChart.ChartData.DateString = DateTime.Now.ToString();
            spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
            spcChart.ChartData.NotesHeader = "NOTES";
            spcChart.HeaderStringsLevel = 3;
            // Both charts start with a 0 to 40 range; the autoscale calls after the data is added
            // come later in this method.
            spcChart.PrimaryChart.MinY = 0;
            spcChart.PrimaryChart.MaxY = 40;
            spcChart.SecondaryChart.MinY = 0;
            spcChart.SecondaryChart.MaxY = 40;
            spcChart.EnableInputStringsDisplay = false;
            spcChart.EnableCategoryValues = false;
            spcChart.EnableCalculatedValues = false;
            spcChart.EnableTotalSamplesValues = false;
            spcChart.EnableNotes = false;
            spcChart.EnableTimeValues = false;
            spcChart.EnableAlarmStatusValues = false;
            spcChart.EnableDataToolTip = true;
            spcChart.EnableNotesToolTip = true;
            // Notes tooltips respond to the right mouse button instead of the default.
            spcChart.ChartData.NotesToolTips.ButtonMask = System.Windows.Input.MouseButton.Right;
            spcChart.PrimaryChart.DisplayFrequencyHistogram = true;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = true;
            spcChart.PrimaryChart.XAxis.LineColor = Colors.Blue;
            spcChart.PrimaryChart.XAxis.LineWidth = 1.0;
            spcChart.SecondaryChart.YAxis1.LineColor = Colors.Green;
            spcChart.SecondaryChart.YAxis2.LineColor = Colors.Red;
            spcChart.SecondaryChart.YAxis1.LineWidth = 1.0;
            spcChart.SecondaryChart.YAxis2.LineWidth = 1.0;
            spcChart.PrimaryChart.ProcessVariableData.LineMarkerPlot.LineColor = Colors.Black;
            spcChart.PrimaryChart.ProcessVariableData.LineMarkerPlot.SymbolAttributes.PrimaryColor = Colors.BlueViolet;
            spcChart.PrimaryChart.ProcessVariableData.LineMarkerPlot.SymbolAttributes.FillColor = Colors.Beige;
            spcChart.PrimaryChart.GraphBackground.FillColor = Color.FromRgb(230, 230, 230);
            spcChart.PrimaryChart.PlotBackground.FillColor = Colors.LightGoldenrodYellow;
            spcChart.SecondaryChart.PlotBackground.FillColor = Colors.LightGoldenrodYellow;
            spcChart.PrimaryChart.FrequencyHistogramChart.PlotBackground.FillColor = Colors.LightGoldenrodYellow;
            spcChart.SecondaryChart.FrequencyHistogramChart.PlotBackground.FillColor = Colors.LightGoldenrodYellow;
            spcChart.TableStartPosY = 0.1;
            spcChart.GraphBottomPos = 0.7;
            
            // The data has to exist before AutoCalculateControlLimits and the autoscale calls
            // below, because they work from the records added here.
            SimulateData();

            /*----------- Add some header strings ---*/
           
            ChartFont font1 = new ChartFont(SPCChartBase.DefaultChartFontString, 24.0, FontStyles.Normal, FontWeights.Bold);
            spcChart.PrimaryChart.MainTitle.TextFont = font1;
            spcChart.PrimaryChart.MainTitle.LineColor = Colors.Red;
            spcChart.PrimaryChart.MainTitle.TextString = "QCSPCChart 3.1 - SPC Charting Tools for WPF";
            // The main title and subhead show only after being enabled with 1.
            spcChart.PrimaryChart.MainTitle.SetChartObjEnable(1);

            spcChart.PrimaryChart.SubHead.LineColor = Colors.Red;
            spcChart.PrimaryChart.SubHead.TextString = "Quality is the goal. Software is the tool.";
            spcChart.PrimaryChart.SubHead.SetChartObjEnable(1);
            spcChart.EnableZoomToggles = false;
 
            /*--- Draw the graph --*/
            spcChart.AutoCalculateControlLimits();
            // Limits are calculated from the 200 records first; both Y ranges are then scaled, and
            // the rebuild draws the chart from the current data.
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();


            return;
        }

       
        /*------------------------------------------------------------------------
         * simulates a data point that would come from some measurement system. Real measurement
         * data would come from ultrasonic measuring device, micrometer, or other
         * measurement device.
         *--------------------------------------------------------------------------*/
        private void SimulateData()
        {

            // Declared outside the loop, so each pass must set it explicitly to avoid carrying an
            // earlier note forward.
            String measurementNote = "";
            for (int i = 0; i < 200; i++)
            {
                // Each record gets its own copy of the calendar, because startTime itself is
                // advanced at the end of every pass.
                ChartCalendar xvalue = (ChartCalendar)startTime.Clone();
                // Produces one subgroup of measurements from the arguments 30.0 and 10.0.
                DoubleArray plotarray = spcChart.ChartData.SimulateMeasurementRecord(30.0, 10.0);
                // About one subgroup in ten gets a note, which includes its index i; all others
                // get an empty note.
                if (ChartSupport.GetRandomDouble() < 0.10)
                    measurementNote = "Note for sample subgroup #" + i.ToString() + ". Lathe cutting tool broke. Replaced with new, Aeon cutting tool.";
                else
                    measurementNote = "";
                spcChart.ChartData.AddNewSampleRecord(xvalue, plotarray, measurementNote);
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }

    }

}
