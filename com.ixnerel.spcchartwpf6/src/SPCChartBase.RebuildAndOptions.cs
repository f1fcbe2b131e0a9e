using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /**
     * SPCChart  - chart attributes, display limits, measured process variables, calculated process variables,
     * process acceptance limits, tolerance limits, annotations, notes
     */
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="T:SPCChartBase"]/*' />
    public partial class SPCChartBase : ChartView
    {
        // display flags
        // parameters to choose table display items

        /// <summary>
        /// Adds an annotation to a chartobject at a specific datapoint index, edge justified.
        /// </summary> 
        /// Specific values for placement on the chart object are <see cref="ChartObj.TOP">TOP (0) </see>, <see cref="ChartObj.BOTTOM">BOTTOM (1)</see>, <see cref="ChartObj.LEFT">LEFT (2)</see>, <see cref="ChartObj.RIGHT"> RIGHT (3)</see>, <see cref="ChartObj.UP_RIGHT_DIAGONAL">UP_RIGHT_DIAGONAL (4)</see>, <see cref="ChartObj.UP_LEFT_DIAGONAL">UP_LEFT_DIAGONAL (5)</see>, <see cref="ChartObj.DOWN_RIGHT_DIAGONAL">DOWN_RIGHT_DIAGONAL (6)</see>, <see cref="ChartObj.DOWN_LEFT_DIAGONAL"> DOWN_LEFT_DIAGONAL (7)</see>, <see cref="ChartObj.CENTER">CENTER (8)</see>, <see cref="ChartObj.LINE_CENTER">LINE_CENTER (9)</see>, <see cref="ChartObj.FILL_HORIZ">FILL_HORIZ (10)</see>, <see cref="ChartObj.FILL_VERT">FILL_VERT (11)</see>, <see cref="ChartObj.FILL_XY">FILL_XY (12)</see>, <see cref="ChartObj.FILL_X1_X2"> FILL_X1_X2 (13)</see>, <see cref="ChartObj.FILL_X1_X2_Y">FILL_X1_X2_Y (14)</see>, <see cref="ChartObj.FILL_YH1_YH2">FILL_YH1_YH2 (15)</see>,
        /// <see cref="ChartObj.FILL_X1I_X2I"> FILL_X1I_X2I (16) </see>,<see cref="ChartObj.FILL_YH1I_YH2I"> FILL_YH1I_YH2I (17) </see>, and <see cref="ChartObj.FILL_Y1_Y2"> FILL_Y1_Y2 (18) </see> 
        /// <param name="chartobjects">the chart object (primary, secondary, or tertiary SPC chart).</param>
        /// <param name="datapointindex">the datapoint index to place the annotation. This will be the x position on the chart object.</param> 
        /// <param name="text">the annotation text string.</param>
        /// <param name="just">the edge justification value.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:AddAnnotation(SPCChartObjects,System.Int32,System.String,System.Int32,ChartAttribute)"]/*' />
        public int AddAnnotation(SPCChartObjects chartobjects, int datapointindex, string text, int just, ChartAttribute attrib)
        {
            // This returns the index of the last annotation in the chart's list. If there is no
            // chart data, nothing is added and the result is the previous last index, or -1 when
            // the list is empty.
            double x = 0;
            if (chartData != null)
            {
                // x is the batch number of the data point. y is read from the calculated or the
                // sampled values, as the chart is configured.
                x = chartData.GetBatchNumberValue(datapointindex);
                double y = 0;
                if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE)
                {
                    y = chartData.GetCalculatedValue(chartobjects.chartValueIndex, datapointindex);
                }
                else
                {
                    y = chartData.GetSampledValue(chartobjects.chartValueIndex, datapointindex);
                }
                SPCAnnotation a = new SPCAnnotation(SPCChartObjects.AnnotationFont, text, x, y, just, true);
                // The caller's attributes style the annotation's line object.
                a.lineObj.SetChartObjAttributes(attrib);
                a.SetLocation(x, y, PhysicalCoordinates.USER);
                // Annotations are not clipped to the plot area, so text near an edge can draw
                // outside the graph.
                a.ChartObjClipping = PhysicalCoordinates.NO_GRAPH_CLIP;
                // Each chart object's nudge offsets its annotation text from the point.
                a.TextOffset = chartobjects.annotationNudge;
                chartobjects.annotationArray.Add(a);
            }
            return chartobjects.annotationArray.Count - 1;
        }



        /// <summary>
        /// Adds an annotation to a chartobject at a specific datapoint index.
        /// </summary>
        /// <param name="chartobjects">the chart object (primary, secondary, or tertiary SPC chart).</param>
        /// <param name="datapointindex">the datapoint index to place the annotation. This will be the x position on the chart object.</param>
        /// <param name="text">the annotation text string.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:AddAnnotation(SPCChartObjects,System.Int32,System.String)"]/*' />
        public int AddAnnotation(SPCChartObjects chartobjects, int datapointindex, string text)
        {
            double x = 0;
            if (chartData != null)
            {
                x = chartData.GetBatchNumberValue(datapointindex);
                double y = 0;
                if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE)
                {
                    y = chartData.GetCalculatedValue(chartobjects.chartValueIndex, datapointindex);
                }
                else
                {
                    y = chartData.GetSampledValue(chartobjects.chartValueIndex, datapointindex);
                }
                // This overload has no justification argument and always places text down and to
                // the right.
                SPCAnnotation a = new SPCAnnotation(SPCChartObjects.AnnotationFont, text, x, y, ChartObj.DOWN_RIGHT_DIAGONAL, false);
                a.SetLocation(x, y, PhysicalCoordinates.USER);
                a.ChartObjClipping = PhysicalCoordinates.NO_GRAPH_CLIP;
                a.TextOffset = chartobjects.annotationNudge;
                chartobjects.annotationArray.Add(a);
            }
            return chartobjects.annotationArray.Count - 1;
        }



        /// <summary>
        /// Adds an annotation to a chartobject at a specific datapoint index.
        /// </summary>
        /// <param name="chart">the primary (0), secondary (1), or tertiary (2) charts.</param>
        /// <param name="datapointindex">the datapoint index to place the annotation. This will be the x position on the chart object.</param>
        /// <param name="text">the annotation text string.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:AddAnnotation(System.Int32,System.Int32,System.String)"]/*' />
        public int AddAnnotation(int chart, int datapointindex, string text)
        {
            int n = 0;
            if (chartData != null)
            {
                // Any chart id other than the primary goes to the secondary chart here.
                if (chart == SPCChartObjects.PRIMARY_CHART)
                {
                    n = AddAnnotation(primaryChart, datapointindex, text);
                }
                else
                {
                    n = AddAnnotation(secondaryChart, datapointindex, text);
                }
            }
            return n;
        }



        /// <summary>
        /// Adds an annotation to a chartobject at a specific datapoint index.
        /// </summary>
        /// <param name="chartobjects">the chart object (primary, secondary, or tertiary SPC chart).</param>
        /// <param name="datapointindex">the datapoint index to place the annotation. This will be the x position on the chart object.</param>
        /// <param name="textobj">the ChartText object that defines the annotation attributes and text string.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:AddAnnotation(SPCChartObjects,System.Int32,ChartText)"]/*' />
        public int AddAnnotation(SPCChartObjects chartobjects, int datapointindex, ChartText textobj)
        {
            double x = 0;
            if (chartData != null)
            {
                x = chartData.GetBatchNumberValue(datapointindex);
                double y = 0;
                if (chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE)
                {
                    y = chartData.GetCalculatedValue(chartobjects.chartValueIndex, datapointindex);
                }
                else
                {
                    y = chartData.GetSampledValue(chartobjects.chartValueIndex, datapointindex);
                }

                AddAnnotation(chartobjects, datapointindex, textobj.TextString);
            }
            return chartobjects.annotationArray.Count - 1;
        }



        /// <summary>
        /// Adds an annotation to a chartobject at a specific datapoint index.
        /// </summary>
        /// <param name="chart">the primary (0), secondary (1), or tertiary (2) charts.</param>
        /// <param name="datapointindex">the datapoint index to place the annotation. This will be the x position on the chart object.</param>
        /// <param name="textobj">the ChartText object that defines the annotation attributes and text string.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:AddAnnotation(System.Int32,System.Int32,ChartText)"]/*' />
        public int AddAnnotation(int chart, int datapointindex, ChartText textobj)
        {
            int n = 0;
            if (chart == SPCChartObjects.PRIMARY_CHART)
            {
                n = AddAnnotation(primaryChart, datapointindex, textobj);
            }
            else
            {
                n = AddAnnotation(secondaryChart, datapointindex, textobj);
            }
            return n;
        }

        //add an annotation at a specified position rather than at a control chart point

        /// <summary>
        /// Adds an annotation to a chartobject at a year, month, day, and y position.
        /// </summary>
        /// <param name="chartobjects">the chart object (primary, secondary, or tertiary SPC chart).</param>
        /// <param name="x">the ChartCalendar object that defines the year, month, and day position. This will be the x position on the chart object.</param>
        /// <param name="y">the y position on the chart object.</param>
        /// <param name="textobj">the ChartText object that defines the annotation attributes and text string.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:AddAnnotation(SPCChartObjects,ChartCalendar,System.Double,ChartText)"]/*' />
        public int AddAnnotation(SPCChartObjects chartobjects, ChartCalendar x, double y, ChartText textobj)
        {
            // The text object's location is also moved to the calendar position in user
            // coordinates. x is converted to calendar milliseconds to match the time axis.
            textobj.SetLocation(x.GetCalendarMsecs(), y, PhysicalCoordinates.USER);
            SPCAnnotation a = new SPCAnnotation(SPCChartObjects.AnnotationFont, textobj.TextString, x.GetCalendarMsecs(), y, ChartObj.TOP, false);
            a.lineObj.SetChartObjAttributes(textobj.ChartObjAttributes);
            a.SetLocation(x.GetCalendarMsecs(), y, PhysicalCoordinates.USER);
            a.ChartObjClipping = PhysicalCoordinates.NO_GRAPH_CLIP;
            a.TextOffset = chartobjects.annotationNudge;
            return chartobjects.annotationArray.Add(a);
        }



        /// <summary>
        /// Adds an annotation to a chartobject at a year, month, day, and y position.
        /// </summary>
        /// <param name="chart">the primary (0), secondary (1), or tertiary (2) charts.</param>
        /// <param name="x">the ChartCalendar object that defines the year, month, and day position. This will be the x position on the chart object.</param>
        /// <param name="y">the y position on the chart object.</param>
        /// <param name="textobj">the ChartText object that defines the annotation attributes and text string.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:AddAnnotation(System.Int32,ChartCalendar,System.Double,ChartText)"]/*' />
        public int AddAnnotation(int chart, ChartCalendar x, double y, ChartText textobj)
        {
            int n = 0;
            if (chart == SPCChartObjects.PRIMARY_CHART)
            {
                n = AddAnnotation(primaryChart, x, y, textobj);
            }
            else
            {
                n = AddAnnotation(secondaryChart, x, y, textobj);
            }
            return n;
        }

        private void PositionScrollBar()
        {
            // The scroll bar is put on the view's drawing surface once, then only moved and shown
            // or hidden.
            if (!DrawingSurface.Children.Contains(hScrollBar1))
            {
                DrawingSurface.Children.Add(hScrollBar1);
            }
            hScrollBar1.Visibility = enableHScrollBar1 ? Visibility.Visible : Visibility.Collapsed;
            // It spans the plot area from graphStartPosX to graphStopPosX, and its bottom edge
            // sits at scrollBarBottomPosition of the view height. For example, a 600 pixel high
            // view with the defaults 0.995 and 15 pixels puts its top at 582.
            hScrollBar1.Width = Math.Max(0, (graphStopPosX - graphStartPosX) * ActualWidth);
            hScrollBar1.Height = scrollBarPixelHeight;
            Canvas.SetLeft(hScrollBar1, graphStartPosX * ActualWidth);
            Canvas.SetTop(hScrollBar1, Math.Max(0, scrollBarBottomPosition * ActualHeight - scrollBarPixelHeight));
        }


        /// <summary>
        /// Create the chart objects.
        /// </summary> 
        /// Normally each time the rebuild method is called the chart objects are re-created. This
        /// method can be called if you need to re-create the chart objects without re-adding all 
        /// the data objects.
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:RebuildChartUsingCurrentData"]/*' />
        public void RebuildChartUsingCurrentData()
        {
            if (chartData != null)
            {
                {
                    // The custom hooks run before and after the rebuild, so subclass objects are
                    // added around the standard ones.
                    PreAddCustomChartObjects();
                    // The mouse listeners are cleared on every rebuild. The zoom controller is
                    // registered again in DefineZoomPlot.
                    MouseListeners.ResetArrayList();
                    // determine the plot area.
                    if (chartData.currentNumberRecords < 5)
                    {
                        enableZoom = false;
                    }
                    if (enableZoom)
                    {
                        //store away current zoom state
                        preZoomGraphBottomPos = scrollBarGraphBottomPos;
                        // The lower of the two bottom positions is used, so the plot stops above
                        // the zoom strip or above the scrollbar.
                        adjGraphBottomPos = Math.Min(graphBottomPos, zoomGraphBottomPos);
                    }
                    else
                    {
                        // hscroll bar location is at the bottom of graph
                        adjGraphBottomPos = Math.Min(graphBottomPos, scrollBarGraphBottomPos);
                    }
                    if (!chartInitialized)
                    {
                        InitChart();
                    }
                    // The table defaults and the chart object list are rebuilt before the table
                    // data is shown. This lets the visible rows follow the current enable flags.
                    chartTable.InitDefaults();
                    InitializeChartTable();
                    ResetChartObjectList();

                    // The scrollbar takes precedence over zoom for choosing the visible index
                    // range. Only when neither is active does the range come from the chart's own
                    // start indexes.
                    if (adjEnableScrollBar)
                    {
                        RescaleGraphsToScrollbar(scrollbarPos);
                    }
                    else if (enableZoom)
                    {
                        RescaleGraphsToCoordinates();
                        
                    }
                    else
                    {
                        InitializeStartEventIndexes(primaryChart);
                    }
                    DisplayTableData();
                    {
                        // chartCntr ends as the number of charts shown, from 0 to 3. A histogram
                        // is built only for a chart that is itself displayed.
                        chartCntr = 0;
                        if (primaryChart.displayChart)
                        {
                           
                            InitializeChartDataset(primaryChart);
                            InitChartObjects(primaryChart);
                            chartCntr++;
                        }
                        if (primaryChart.displayFrequencyHistogram && primaryChart.displayChart)
                        {
                            InitializeFrequencyHistogram(primaryChart);
                        }
                        if (secondaryChart.displayChart)
                        {
                            InitializeChartDataset(secondaryChart);
                            InitChartObjects(secondaryChart);
                            chartCntr++;
                        }
                        if (secondaryChart.displayFrequencyHistogram && secondaryChart.displayChart)
                        {
                            InitializeFrequencyHistogram(secondaryChart);
                        }
                        if (thirdChart.displayChart)
                        {
                            InitializeChartDataset(thirdChart);
                            InitChartObjects(thirdChart);
                            chartCntr++;
                        }
                        if (thirdChart.displayFrequencyHistogram && thirdChart.displayChart)
                        {
                            InitializeFrequencyHistogram(thirdChart);
                        }
                    }

                    // The zoom plot is defined or removed on every rebuild, following enableZoom.
                    DefineZoomPlot(enableZoom);

                    // The scrollbar is shown only if scrolling is allowed and there are more
                    // records than one chart holds. With exactly NumRecordsPerChart records it
                    // stays hidden.
                    EnableHScrollBar1 = adjEnableScrollBar && (chartData.CurrentNumberRecords > chartData.NumRecordsPerChart);
                    if (EnableHScrollBar1)
                    {
                        // This gives the highest start index that still fills a whole chart. For
                        // example, 100 records with 20 per chart and an adjust of 0 gives a
                        // Maximum of 80.
                        HScrollBar1.Maximum = chartData.CurrentNumberRecords - chartData.NumRecordsPerChart + hScrollBarMaxValueAdjust;
                        
                        

                        // scrollbarMoveFlag is true only while ScrollTable drives the rebuild. A
                        // user scroll therefore keeps its own Value. Only a rebuild from other
                        // code resets LargeChange, Maximum and, when RescaleOnUpdatePosition asks,
                        // the position.
                        if (!scrollbarMoveFlag)
                        {
                            // A page step moves one chart width less one record, so one sample
                            // stays visible across a page.
                            HScrollBar1.LargeChange = chartData.numRecordsPerChart - 1;
                            // This recomputes Maximum, and Math.Abs keeps the value from going
                            // negative.
                            HScrollBar1.Maximum = Math.Abs(chartData.CurrentNumberRecords - chartData.NumRecordsPerChart + hScrollBarMaxValueAdjust);
                            // A value of 2 pins the view to the newest data and 1 pins it to the
                            // start. Any other value keeps the current scrollbarPos.
                            if (rescaleOnUpdatePosition == 2)
                            {
                                HScrollBar1.Value = (int)HScrollBar1.Maximum;
                                scrollbarPos = (int)HScrollBar1.Value;
                                previousScrollbarPosition = (int)HScrollBar1.Maximum;
                            }
                            else if (rescaleOnUpdatePosition == 1)
                            {
                                HScrollBar1.Value = 0;
                                scrollbarPos = (int)HScrollBar1.Value;
                                previousScrollbarPosition = 0;
                            }

                            RescaleGraphsToScrollbar(scrollbarPos);
                        }
                        // The first pass runs before the scrollbar range and start index are
                        // settled. A second rebuild redraws with the new scroll range. The flag
                        // stops that nested call from rebuilding again, so the recursion is always
                        // one level deep.
                        if (!breakUpdateRecursion)
                        {
                            breakUpdateRecursion = true;
                            RebuildChartUsingCurrentData();
                            breakUpdateRecursion = false;
                        }


                    }
                    else
                    {
                        
                        // Without a scrollbar, an active zoom has its scale and overlay rebuilt.
                        // The zoom plot is removed and then added again.
                        if (enableZoom)
                        {
                            zoomController.UpdateZoomScale();
                            zoomController.DefineZoomPlot(false);
                            zoomController.DefineZoomPlot(true);
                            zoomController.DrawFillRect();
                        }
                        else
                        {
                            // Even when the scrollbar is hidden, Maximum is kept at 1 or more.
                            // This keeps the range valid when the data fits on one chart.
                            HScrollBar1.Maximum = Math.Max(1, chartData.CurrentNumberRecords - chartData.NumRecordsPerChart + 
                                hScrollBarMaxValueAdjust);
                        }
                    }
                    // The first update fixes the Save* row enables before the toggle buttons are
                    // offered from them. These set the upper bound that the toggle buttons can
                    // restore later.
                    if (FirstUpdate)
                    {
                        SaveTableStartingRowEnables();
                        FirstUpdate = false;
                    }
                    // The toggle buttons are rebuilt last and placed in the table's default
                    // coordinates.
                    InitButtonToggles();
                    AssignToggleButtonsTransform(chartTable.defaultCoordinates);
                    PostAddCustomChartObjects();
                }

            }
            Draw();
        }

        private void SaveTableStartingRowEnables()
        {
            // The saves are OR-ed, so a row enabled at any first update stays restorable. Turning
            // a row off later never clears its save.
            SaveEnableAlarmStatusValues |= enableAlarmStatusValues;
            SaveEnableInputStringsDisplay |= enableInputStringsDisplay;
            SaveEnableCategoryValues |= enableCategoryValues;
            SaveEnableTotalSamplesValues |= enableTotalSamplesValues;
            SaveEnableTimeValues |= enableTimeValues;
            SaveEnableCalculatedValues |= enableCalculatedValues;
            SaveEnableProcessCapabilityValues |= enableProcessCapabilityValues;
            SaveEnableNotes |= enableNotes;
            SaveEnableEntireTable |= enableEntireTable;

            SaveEnablePrimaryChart = primaryChart.DisplayChart;
            // Secondary and third chart availability depends only on the chart count, not on
            // whether those charts are currently shown.
            if (spcChartNumberOfCharts > 1)
            {
                SaveEnableSecondaryChart = true;
            }
            else
            {
                SaveEnableSecondaryChart = false;
            }
            if (spcChartNumberOfCharts > 2)
            {
                SaveEnableThirdChart = true;
            }
            else
            {
                SaveEnableThirdChart = false;
            }
        }

        void Timer1_Tick(object sender, EventArgs e)
        {
            int scrollbarvalue = (int)HScrollBar1.Value;
            timer1.Stop();
            // Zoom is switched off while scrolling because only one scroll mechanism works at a
            // time. The scroll is applied, then zoom is switched back on with a rebuild.
            // EnableScrollBar is cleared again at the end.
            if (enableZoom)
            {
                ProcessToggleButton(ZOOM_OPTION, false, false);
                EnableScrollBar = true;
                ScrollTable(scrollbarvalue);
                ProcessToggleButton(ZOOM_OPTION, true, true);
                EnableScrollBar = false;
            }
            else
            {
                ScrollTable(scrollbarvalue);
            }

            timer1.Stop();
        }

        private void ScrollBarChanged()
        {
            int scrollbarvalue = (int)HScrollBar1.Value;
            if (enableZoom)
            {
                ProcessToggleButton(ZOOM_OPTION, false, false);
                EnableScrollBar = true;
                ScrollTable(scrollbarvalue);
                ProcessToggleButton(ZOOM_OPTION, true, true);
                EnableScrollBar = false;
            }
            else
            {
                ScrollTable(scrollbarvalue);
            }
 
        }


        private void ControlGrid_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Any grid resize redraws the chart without rebuilding its data.
            Draw();
            // The scroll bar is placed in pixels, so it is moved to follow the new size.
            PositionScrollBar();
        }

        /// <summary>
        /// This override point runs at the start of each rebuild, before the chart objects are
        /// re-created.
        /// </summary>
        public virtual void PreAddCustomChartObjects()
        {

        }

        /// <summary>
        /// This override point runs at the end of each rebuild, after the toggle buttons are
        /// placed.
        /// </summary>
        public virtual void PostAddCustomChartObjects()
        {

        }
        /// <summary>
        /// Determine the range in datapoints of the current data to be plotted in the graph. The first datapoint for the scalestartindex value 
        /// and the last datapoint for the scalestopindex value.
        /// </summary> 
        /// Called by the init chart objects method and returns the datapoint index range of the dataset to plot in the control chart.
        /// The subclasses may override this method to change the data range plotted.
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:RescaleGraphsToScrollbar(System.Int32)"]/*' />
        public void RescaleGraphsToScrollbar(int scrollpos)
        {
            if (chartData != null)
            {
                chartData.datatableStartIndex = scrollpos;
                chartData.chartStartTime = chartData.GetTimeValue(scrollpos);
                // The stop index is clamped to the record count. For example, 100 records, a start
                // of 90 and 20 per chart gives a stop of 100, not 110.
                chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords, chartData.datatableStartIndex +
                    chartData.NumRecordsPerChart);
            }
        }

        /// <summary>
        /// Determine the range in datapoints of the current data to be plotted in the graph from the zoomed coordinates.
        /// </summary>
        /// Called after changing the zoom controller zoom parameters. Return the datapoint index range
        /// of the dataset to plot in the control chart. The subclasses may override this method to change 
        /// the data range plotted.
        public void RescaleGraphsToCoordinates()
        {
            if (chartData != null)
            {
                // The start index is the primary chart's zoomed left x edge, truncated to an int.
                // The stop index is at most one chart width beyond it.
                chartData.datatableStartIndex = (int)primaryChart.pEventTransform1.ScaleStartX;
                chartData.chartStartTime = chartData.GetTimeValue(chartData.datatableStartIndex);
                chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords, chartData.datatableStartIndex + 
                    chartData.NumRecordsPerChart);
            }
        }

        private void HScrollBar1_ValueChanged(object sender, ScrollEventArgs e)
        {

        }

        private void HScrollBar1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!hScrollbarDisabled)
            {
                // Each value change restarts the timer. Timer1_Tick therefore scrolls once, after
                // the changes pause, and not once per step of a drag.
                timer1.Stop();
                timer1.Start();
            }

        }


        /// <summary>
        /// Sets the position of the scrollbar.  Triggers a rebuild and redraw of the control chart.
        /// </summary>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:SetScrollBarValue(System.Int32)"]/*' />
        public void SetScrollBarValue(int pos)
        {
            if (enableZoom)
            {
                ProcessToggleButton(ZOOM_OPTION, false, false);
                EnableScrollBar = true;
                HScrollBar1.Value = pos;
                ProcessToggleButton(ZOOM_OPTION, true, true);
                EnableScrollBar = false;
            }
            else
            {
                HScrollBar1.Value = pos;
            }
        }


        private void ScrollTable(int value)
        {
            previousScrollbarPosition = value;
            scrollbarPos = value;
            int startindex = value;
            if (chartData != null)
            {
                // The flag stays set during the rebuild so that the rebuild keeps the scroll
                // position just chosen. It is cleared after the rebuild.
                scrollbarMoveFlag = true;
                RescaleGraphsToScrollbar(startindex);
                chartData.datatableStartIndex = startindex;
                RebuildChartUsingCurrentData();
                scrollbarMoveFlag = false;
            }

        }

        private void SetLabelPos(System.Windows.Controls.Label cntrl, double x, double y)
        {
            Canvas.SetLeft(cntrl, x);
            Canvas.SetTop(cntrl, y);
        }

        private void SetLabelPos(System.Windows.Controls.Label cntrl, Point2D p)
        {
            Canvas.SetLeft(cntrl, p.X);
            Canvas.SetTop(cntrl, p.Y);
        }

        private void DefineZoomPlot(bool add)
        {
            if (add)
            {
                EventSimpleDataset zoombasedataset = PrimaryChart.processVariableData.plotEventSimpleDataset;
                // Note assumes not real data and data only has x and y values.

                //get the zoom coordinates
                EventCoordinates ec = new EventCoordinates(zoombasedataset, false);
                // The zoom overview always spans x from 0 to the last event's position. With no
                // events, it spans 0 to 1 so the scale is never zero width.
                ec.AutoScaleStartingValue = 0;
                ec.ScaleStartX = 0;
                if (zoombasedataset.LastEvent != null)
                {
                    ec.ScaleStopX = zoombasedataset.LastEvent.Position;
                }
                else
                {
                    ec.ScaleStopX = 1;
                }

                ec.SetGraphBorderDiagonal(graphStartPosX, zoomTopPos, graphStopPosX, zoomBottomPos);

                // Zooming in the overview rescales the overview and the primary and secondary
                // transforms together.
                EventCoordinates[] wc =
                {
                    ec,PrimaryChart.pEventTransform1,SecondaryChart.pEventTransform1
                };

                // The controller is created once and reused on every later rebuild. Only its
                // settings are reapplied here.
                if (zoomController == null)
                {

                    zoomController = new SPCChartZoom(this, wc, zoombasedataset, false);
                    zoomController.ZoomButtonPressed(true);
                }

                zoomController.SetEnable(true);
                zoomController.InternalZoomStackProcesssing = true;
                zoomController.ZoomXEnable = true;
                // Zoom is horizontal only. The y scales stay under the charts' own control.
                zoomController.ZoomYEnable = false;
                zoomController.DefineZoomPlot(add);
                // The zoom controller becomes the active mouse listener, so drags in the plot
                // select zoom ranges.
                SetCurrentMouseListener(zoomController);
            }
            else
            {
                if (zoomController != null)
                {
                    zoomController.DefineZoomPlot(add);
                }
            }

        }

        /// <summary>
        /// Sets the entire table enable flags.
        /// </summary>
        /// Called when the entire table button is toggled.
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:SetEntireTableFlags(System.Boolean)"]/*' />
        public void SetEntireTableFlags(bool on)
        {
            if (on)
            {
                enableEntireTableToggle.BackColor = buttonColor;
                enableInputStringsDisplay = SaveEnableInputStringsDisplay;
                enableTimeValues = SaveEnableTimeValues;
                enableCategoryValues = SaveEnableCategoryValues;
                enableCalculatedValues = SaveEnableCalculatedValues;
                // The capability row comes back only if it was saved as enabled and the data has
                // at least one capability value.
                enableProcessCapabilityValues = SaveEnableProcessCapabilityValues && chartData.NumProcessCapabilityValues > 0;
                enableTotalSamplesValues = SaveEnableTotalSamplesValues;
                enableAlarmStatusValues = SaveEnableAlarmStatusValues;
                enableNotes = SaveEnableNotes;
                enableEntireTable = SaveEnableEntireTable;
            }
            else
            {
                enableEntireTableToggle.BackColor = buttonSelectedColor;
                enableInputStringsDisplay = false;
                enableTimeValues = false;
                enableCategoryValues = false;
                enableCalculatedValues = false;
                enableProcessCapabilityValues = false;
                enableTotalSamplesValues = false;
                enableAlarmStatusValues = false;
                enableNotes = false;
            }
            //redraw the zoom stuff
            if (enableZoom)
            {
                // After the table rows change, the zoom controller is refreshed for row options 0
                // to 7.
                for (int i = 0; i < 8; i++)
                {
                    zoomController.UpdateZoomPreParameter(i);
                }
            }
        }

        /// <summary>
        /// Toggle button state on or off. Includes options to disable the rebuild and to disable changes to the save enable vars
        /// when rebuilding the chart. This recalculates and redraws the chart data.
        /// </summary>
        /// id is the table row to change<br/>
        /// state is enable/disable button bool<br/>
        /// rebuild triggers a redraw of the chart<br/>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:ProcessToggleButton(System.Int32,System.Boolean,System.Boolean)"]/*' />
        public void ProcessToggleButton(int item, bool state, bool rebuild)
        {
            switch (item)
            {
                case INPUT_STRINGS_OPTION:
                    // A row can be turned on only if it was enabled when the first update took its
                    // snapshot. If state is true but the save is false, the row stays off.
                    enableInputStringsDisplay = SaveEnableInputStringsDisplay & state;
                    break;
                case TIME_VALUES_OPTION:
                    enableTimeValues = SaveEnableTimeValues & state;
                    break;
                case CATEGORY_VALUES_OPTION:
                    enableCategoryValues = SaveEnableCategoryValues & state;
                    break;
                case CALCULATED_VALUES_OPTION:
                    enableCalculatedValues = SaveEnableCalculatedValues & state;
                    break;
                case PROCESS_CAPABILITY_VALUES_OPTION:
                    enableProcessCapabilityValues = SaveEnableProcessCapabilityValues & state;
                    break;
                case TOTAL_SAMPLES_VALUES_OPTION:
                    enableTotalSamplesValues = SaveEnableTotalSamplesValues & state;
                    break;
                case ALARM_STATUS_VALUES_OPTION:
                    enableAlarmStatusValues = SaveEnableAlarmStatusValues & state;
                    break;
                case NOTES_OPTION:
                    enableNotes = SaveEnableNotes & state;
                    break;
                case PRIMARY_CHART_OPTION:
                    primaryChart.DisplayChart = state;
                    break;
                case SECONDARY_CHART_OPTION:
                    // The secondary chart can be switched only if the control has at least two
                    // charts. Otherwise the request is ignored.
                    if (spcChartNumberOfCharts > 1)
                    {
                        secondaryChart.DisplayChart = state;
                    }
                    break;
                case THIRD_CHART_OPTION:
                    if (spcChartNumberOfCharts > 2)
                    {
                        thirdChart.DisplayChart = state;
                    }
                    break;
                case ZOOM_OPTION:
                    enableZoom = state;
                    // Zoom and the scrollbar are exclusive. The scrollbar is allowed only when it
                    // is enabled and zoom is off.
                    adjEnableScrollBar = enableScrollBar & !enableZoom;
                    if (zoomController != null)
                    {
                        // The controller's button state follows enableZoom whenever zoom is
                        // switched.
                        zoomController.ZoomButtonPressed(enableZoom);
                    }
                    break;
                case ENTIRE_TABLE_OPTION:
                    enableEntireTable = state;
                    SetEntireTableFlags(enableEntireTable);
                    break;
            }
            // The zoom pre-parameters are refreshed for every item, including ids the switch
            // ignores.
            if (zoomController != null)
            {
                zoomController.UpdateZoomPreParameter(item);
            }

            // The scrollbar position is recorded first. RescaleOnUpdatePosition is then set to 0
            // only for this rebuild, so toggling a row or chart does not jump the view to the
            // start or end. The caller's setting is put back afterwards.
            if (rebuild)
            {
                previousScrollbarPosition = (int)HScrollBar1.Value;
                int cRescaleOnUpdatePosition = RescaleOnUpdatePosition;
                RescaleOnUpdatePosition = 0;
                RebuildChartUsingCurrentData();
                RescaleOnUpdatePosition = cRescaleOnUpdatePosition;
            }

        }



        /// <summary>
        /// Enables a particular chart simple display option which can be one of the following.
        /// </summary>
        /// SimpleChartDisplayValues.ENABLE_INPUT_STRINGS0,
        /// SimpleChartDisplayValues.ENABLE_JOB_NUM1,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_NUM2,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_3,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_RANGE4,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_SD5,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_RANGE6,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_C_CHART_X7,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_1_STAT8,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_2_STAT9,
        /// SimpleChartDisplayValues.ENABLE_PRIMARY_CHART10,
        /// SimpleChartDisplayValues.ENABLE_SECONDARY_CHART11,
        /// SimpleChartDisplayValues.ENABLE_THIRD_CHART12,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_1_CHART13,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_2_CHART14,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_3_CHART15<br/>
        /// <param name="item">the chart option id see <see cref="SimpleChartDisplayValues"/>.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:ProcessToggleButton(System.Int32,System.Boolean,System.Boolean)"]/*' />
        public void ProcessToggleButton(int item)
        {
            switch (item)
            {
                case INPUT_STRINGS_OPTION:
                    // This flips the row, but a row whose save is false always ends off.
                    enableInputStringsDisplay = SaveEnableInputStringsDisplay && !enableInputStringsDisplay;
                    break;
                case TIME_VALUES_OPTION:
                    enableTimeValues = SaveEnableTimeValues && !enableTimeValues;
                    break;
                case CATEGORY_VALUES_OPTION:
                    enableCategoryValues = SaveEnableCategoryValues && !enableCategoryValues;
                    break;
                case CALCULATED_VALUES_OPTION:
                    enableCalculatedValues = SaveEnableCalculatedValues && !enableCalculatedValues;
                    break;
                case PROCESS_CAPABILITY_VALUES_OPTION:
                    enableProcessCapabilityValues = SaveEnableProcessCapabilityValues && !enableProcessCapabilityValues;
                    break;
                case TOTAL_SAMPLES_VALUES_OPTION:
                    enableTotalSamplesValues = SaveEnableTotalSamplesValues && !enableTotalSamplesValues;
                    break;
                case ALARM_STATUS_VALUES_OPTION:
                    enableAlarmStatusValues = SaveEnableAlarmStatusValues && !enableAlarmStatusValues;
                    break;
                case NOTES_OPTION:
                    enableNotes = SaveEnableNotes && !enableNotes;
                    break;
                case PRIMARY_CHART_OPTION:
                    primaryChart.DisplayChart = !primaryChart.DisplayChart;
                    break;
                case SECONDARY_CHART_OPTION:
                    if (spcChartNumberOfCharts > 1)
                    {
                        secondaryChart.DisplayChart = !secondaryChart.DisplayChart;
                    }
                    break;
                case THIRD_CHART_OPTION:
                    if (spcChartNumberOfCharts > 2)
                    {
                        thirdChart.DisplayChart = !thirdChart.DisplayChart;
                    }
                    break;
                case ZOOM_OPTION:
                    enableZoom = !enableZoom;
                    adjEnableScrollBar = !enableZoom; // ::: kludge to get rid of horiz scroll bar caused by zoom, only one scroll bar works

                    if (zoomController != null)
                    {
                        zoomController.ZoomButtonPressed(enableZoom);
                    }
                    break;
                case ENTIRE_TABLE_OPTION:
                    enableEntireTable = !enableEntireTable;
                    SetEntireTableFlags(enableEntireTable);
                    break;
            }


            if (zoomController != null)
            {
                zoomController.UpdateZoomPreParameter(item);
            }
            // Every known option, 0 to ZOOM_OPTION, triggers a rebuild. Larger ids only update the
            // zoom parameters.
            if (item <= ZOOM_OPTION)
            {
                previousScrollbarPosition = (int)HScrollBar1.Value;
                int cRescaleOnUpdatePosition = RescaleOnUpdatePosition;
                RescaleOnUpdatePosition = 0;
                RebuildChartUsingCurrentData();
                RescaleOnUpdatePosition = cRescaleOnUpdatePosition;
            }

        }


        /// <summary>
        /// Called by a toggle button when it is clicked. Switches the option the button stands
        /// for, which also rebuilds the chart. A button that is not one of the option toggles is
        /// ignored.
        /// </summary>
        public void EnableOptionToggleButton_Click(ToggleTextButton button, System.Windows.Input.MouseButtonEventArgs mouseevent)
        {
            int optionid = Array.IndexOf(GetToggleButtons(), button);
            if (optionid >= 0)
            {
                ProcessToggleButton(optionid);
            }
        }

        /// <summary>
        /// The option toggle buttons, indexed by option id (INPUT_STRINGS_OPTION to ZOOM_OPTION).
        /// </summary>
        private ToggleTextButton[] GetToggleButtons()
        {
            return new ToggleTextButton[]
            {
                enableInputStringsToggle, enableTimeValuesToggle, enableCategoryValuesToggle,
                enableCalculatedValuesToggle, enableProcessCapabilityToggle, enableTotalSamplesValuesToggle,
                enableAlarmsValuesToggle, enableNotesToggle, enableEntireTableToggle,
                enablePrimaryChartToggle, enableSecondaryChartToggle, enableThirdChartToggle, enableZoomToggle
            };
        }

        /// <summary>
        /// Lays out the option toggle buttons, in option id order, in the toggle row above the
        /// table and registers them for drawing and for mouse clicks. Only the options that can be
        /// switched get a button. A button shows buttonColor while its option is on and
        /// buttonSelectedColor while it is off.
        /// </summary>
        public void InitButtonToggles()
        {
            string[] buttonstrings =
            {
                "Inputs", "Time", "Values", "Calculated", "Capability", "Samples", "Alarms", "Notes",
                "Table", "Chart 1", "Chart 2", "Chart 3", "Zoom"
            };
            // Normalized width of one button slot; the 13 slots fit in 0.975 of the view width.
            double buttonspacing = 0.075;
            ToggleTextButton[] buttons = GetToggleButtons();
            double x = chartTable.StartColumnPosition;
            // The buttons are centred in the toggle row, the first text row, which the table
            // leaves free by starting at tableStartPosY.
            double y = chartTable.textRowSpacing / 2;
            for (int i = 0; i < buttons.Length; i++)
            {
                int state = GetSPCChartDisplayOptionState(i);
                // The entire-table state is worked out from this button's own visibility, so its
                // availability comes from EnableTableRowToggles alone.
                bool available = (i == ENTIRE_TABLE_OPTION) ? enableTableRowToggles : (state >= 2);
                bool on = (i == ENTIRE_TABLE_OPTION) ? enableEntireTable : (state == 3);
                // A chart toggle is offered only for the charts the layout has.
                if (i >= PRIMARY_CHART_OPTION && i <= THIRD_CHART_OPTION)
                {
                    available = available && (i - PRIMARY_CHART_OPTION < spcChartNumberOfCharts);
                }
                ToggleTextButton button = buttons[i];
                button.SetString(buttonstrings[i]);
                button.SetTextJust(0, 1);
                button.BackColor = on ? buttonColor : buttonSelectedColor;
                button.Visible = enableDisplayOptionToggles && available;
                if (button.Visible)
                {
                    button.SetLocation(x, y);
                    AddChartObject(button);
                    MouseListeners.AddMouseListener(button);
                    x += buttonspacing;
                }
            }
        }

        /// <summary>
        /// Gives every option toggle button the coordinate system it is placed in, and this chart
        /// as the view it draws in and takes its clicks from.
        /// </summary>
        public void AssignToggleButtonsTransform(PhysicalCoordinates transform)
        {
            foreach (ToggleTextButton button in GetToggleButtons())
            {
                button.SetChartObjScale(transform);
                button.SetChartObjComponent(this);
            }
        }

        /// <summary>
        /// Enables a particular chart option.
        /// </summary>
        /// SimpleChartDisplayValues.ENABLE_INPUT_STRINGS0,
        /// SimpleChartDisplayValues.ENABLE_JOB_NUM1,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_NUM2,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_3,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_RANGE4,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_SD5,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_RANGE6,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_C_CHART_X7,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_1_STAT8,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_2_STAT9,
        /// SimpleChartDisplayValues.ENABLE_PRIMARY_CHART10,
        /// SimpleChartDisplayValues.ENABLE_SECONDARY_CHART11,
        /// SimpleChartDisplayValues.ENABLE_THIRD_CHART12,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_1_CHART13,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_2_CHART14,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_3_CHART15<br/>
        /// <param name="item">the chart option id see <see cref="SimpleChartDisplayValues"/>.</param>
        /// <param name="state">the state of the toggle button.</param>
        /// <param name="rebuild">Rebuild the chart to reflect this change? (True or false).</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:EnableChartOption(System.Int32,System.Boolean,System.Boolean)"]/*' />
        public void EnableChartOption(int item, bool state, bool rebuild)
        {
            switch (item)
            {
                case INPUT_STRINGS_OPTION:
                    // Both the current flag and its save are set, so this choice also becomes the
                    // new limit for later toggles.
                    enableInputStringsDisplay = SaveEnableInputStringsDisplay = state;
                    break;
                case TIME_VALUES_OPTION:
                    enableTimeValues = SaveEnableTimeValues = state;
                    break;
                case CATEGORY_VALUES_OPTION:
                    enableCategoryValues = SaveEnableCategoryValues = state;
                    break;
                case CALCULATED_VALUES_OPTION:
                    enableCalculatedValues = SaveEnableCalculatedValues = state;
                    break;
                case PROCESS_CAPABILITY_VALUES_OPTION:
                    enableProcessCapabilityValues = SaveEnableProcessCapabilityValues = state;
                    break;
                case TOTAL_SAMPLES_VALUES_OPTION:
                    enableTotalSamplesValues = SaveEnableTotalSamplesValues = state;
                    break;
                case ALARM_STATUS_VALUES_OPTION:
                    enableAlarmStatusValues = SaveEnableAlarmStatusValues = state;
                    break;
                case NOTES_OPTION:
                    enableNotes = SaveEnableNotes = state;
                    break;
                case PRIMARY_CHART_OPTION:
                    primaryChart.DisplayChart = state;
                    break;
                case SECONDARY_CHART_OPTION:
                    if (spcChartNumberOfCharts > 1)
                    {
                        secondaryChart.DisplayChart = state;
                    }
                    break;
                case THIRD_CHART_OPTION:
                    if (spcChartNumberOfCharts > 2)
                    {
                        thirdChart.DisplayChart = state;
                    }
                    break;
                case ZOOM_OPTION:
                    enableZoom = state;
                    adjEnableScrollBar = enableScrollBar & !enableZoom;
                    if (zoomController != null)
                    {
                        zoomController.ZoomButtonPressed(enableZoom);
                    }
                    break;
                case ENTIRE_TABLE_OPTION:
                    enableEntireTable = state;
                    SetEntireTableFlags(enableEntireTable);
                    break;
            }
            if (zoomController != null)
            {
                zoomController.UpdateZoomPreParameter(item);
            }

            if (rebuild)
            {
                previousScrollbarPosition = (int)HScrollBar1.Value;
                int cRescaleOnUpdatePosition = RescaleOnUpdatePosition;
                RescaleOnUpdatePosition = 0;
                RebuildChartUsingCurrentData();
                RescaleOnUpdatePosition = cRescaleOnUpdatePosition;
            }
        }


        /// <summary>
        /// Enables a particular chart simple display option, does not force immediate redraw of chart to reflect the change.
        /// </summary>
        /// SimpleChartDisplayValues.ENABLE_INPUT_STRINGS0,
        /// SimpleChartDisplayValues.ENABLE_JOB_NUM1,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_NUM2,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_3,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_RANGE4,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_SD5,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_RANGE6,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_C_CHART_X7,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_1_STAT8,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_2_STAT9,
        /// SimpleChartDisplayValues.ENABLE_PRIMARY_CHART10,
        /// SimpleChartDisplayValues.ENABLE_SECONDARY_CHART11,
        /// SimpleChartDisplayValues.ENABLE_THIRD_CHART12,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_1_CHART13,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_2_CHART14,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_3_CHART15<br/>
        /// <param name="optionid">the chart option id see <see cref="SimpleChartDisplayValues"/>.</param>
        /// <param name="enable">the state of the toggle button.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:EnableSPCChartDisplayOption(System.Int32,System.Boolean)"]/*' />
        public void EnableSPCChartDisplayOption(int optionid, bool enable)
        {
            // This only sets flags. It never rebuilds and has no case for the entire-table option
            // 8. A redraw needs a later rebuild.
            switch (optionid)
            {
                case INPUT_STRINGS_OPTION:
                    EnableInputStringsDisplay = enable;
                    break;
                case TIME_VALUES_OPTION:
                    EnableTimeValues = enable;
                    break;
                case CATEGORY_VALUES_OPTION:
                    EnableCategoryValues = enable;
                    break;
                case CALCULATED_VALUES_OPTION:
                    EnableCalculatedValues = enable;
                    break;
                case PROCESS_CAPABILITY_VALUES_OPTION:
                    EnableProcessCapabilityValues = enable;
                    break;
                case TOTAL_SAMPLES_VALUES_OPTION:
                    EnableTotalSamplesValues = enable;
                    break;
                case ALARM_STATUS_VALUES_OPTION:
                    EnableAlarmStatusValues = enable;
                    break;
                case NOTES_OPTION:
                    EnableNotes = enable;
                    break;
                case PRIMARY_CHART_OPTION:
                    PrimaryChart.DisplayChart = enable;
                    break;
                case SECONDARY_CHART_OPTION:
                    if (spcChartNumberOfCharts > 1)
                    {
                        SecondaryChart.DisplayChart = enable;
                    }
                    break;
                case THIRD_CHART_OPTION:
                    if (spcChartNumberOfCharts > 2)
                    {
                        ThirdChart.DisplayChart = enable;
                    }
                    break;
                case ZOOM_OPTION:
                    enableZoom = enable;
                    adjEnableScrollBar = enableScrollBar & !enableZoom;
                    if (zoomController != null)
                    {
                        zoomController.ZoomButtonPressed(enableZoom);
                    }
                    break;

            }
            if (zoomController != null)
            {
                zoomController.UpdateZoomPreParameter(optionid);
            }
        }

        /// <summary>
        /// The result is a two-bit state. 0 means not saved and toggles off, 1 means saved and
        /// toggles off, 2 means available but currently off, and 3 means available and on.
        /// </summary>
        private int CalcOptionDisplayState(bool currentstate, bool savestate, bool toggleson)
        {
            int v = 0;
            if ((!savestate) && (!toggleson))
            {
                v = 0; //disabled off
            }
            else if ((savestate) && (!toggleson))
            {
                v = 1; // enabled off
            }
            else if (((savestate & toggleson)) && (!currentstate))
            {
                v = 2; // enabled - off
            }
            else if ((((savestate & toggleson)) && (currentstate)))
            {
                v = 3; // enable - on
            }
            return v;
        }

        /// <summary>
        /// Saves the current state of the table and chart display options as two bits for each option see:
        /// SimpleChartDisplayValues.ENABLE_INPUT_STRINGS0,
        /// SimpleChartDisplayValues.ENABLE_JOB_NUM1,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_NUM2,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_3,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_RANGE4,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_SD5,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_RANGE6,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_C_CHART_X7,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_1_STAT8,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_2_STAT9,
        /// SimpleChartDisplayValues.ENABLE_PRIMARY_CHART10,
        /// SimpleChartDisplayValues.ENABLE_SECONDARY_CHART11,
        /// SimpleChartDisplayValues.ENABLE_THIRD_CHART12,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_1_CHART13,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_2_CHART14,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_3_CHART15<br/>
        /// </summary>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:GetChartDisplayOptionState(System.Int32)"]/*' />
        public void SaveCurrentSPCDisplayOptionState()
        {
            // Restore reads each entry by option id. The adds must therefore stay in id order, 0
            // through ZOOM_OPTION.
            displayOptionState.Reset();
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.INPUT_STRINGS_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.TIME_VALUES_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.CATEGORY_VALUES_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.CALCULATED_VALUES_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.ALARM_STATUS_VALUES_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.NOTES_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.ENTIRE_TABLE_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.PRIMARY_CHART_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.SECONDARY_CHART_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.THIRD_CHART_OPTION));
            displayOptionState.Add(GetSPCChartDisplayOptionState(SPCChartBase.ZOOM_OPTION));

        }


        /// <summary>
        /// Gets the current state of the table and chart display options as two bits for each option.
        /// </summary>
        /// Specific values for board placement are see:
        /// SimpleChartDisplayValues.ENABLE_INPUT_STRINGS0,
        /// SimpleChartDisplayValues.ENABLE_JOB_NUM1,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_NUM2,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_3,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_RANGE4,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_SD5,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_RANGE6,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_C_CHART_X7,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_1_STAT8,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_2_STAT9,
        /// SimpleChartDisplayValues.ENABLE_PRIMARY_CHART10,
        /// SimpleChartDisplayValues.ENABLE_SECONDARY_CHART11,
        /// SimpleChartDisplayValues.ENABLE_THIRD_CHART12,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_1_CHART13,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_2_CHART14,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_3_CHART15<br/>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:GetChartDisplayOptionState(System.Int32)"]/*' />
        public IntArray DisplayOptionState()
        {
            return displayOptionState;
        }

        /// <summary>
        /// Restores the current state of the table and chart display options as two bits for each option.
        /// </summary>
        /// Specific values for board placement are see:
        /// SimpleChartDisplayValues.ENABLE_INPUT_STRINGS0,
        /// SimpleChartDisplayValues.ENABLE_JOB_NUM1,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_NUM2,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_3,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_RANGE4,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_SD5,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_RANGE6,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_C_CHART_X7,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_1_STAT8,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_2_STAT9,
        /// SimpleChartDisplayValues.ENABLE_PRIMARY_CHART10,
        /// SimpleChartDisplayValues.ENABLE_SECONDARY_CHART11,
        /// SimpleChartDisplayValues.ENABLE_THIRD_CHART12,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_1_CHART13,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_2_CHART14,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_3_CHART15<br/>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:GetChartDisplayOptionState(System.Int32)"]/*' />
        public void RestoreCurrentSPCDisplayOptionState()
        {
            RestoreSPCChartDisplayOptionState(SPCChartBase.INPUT_STRINGS_OPTION, displayOptionState[SPCChartBase.INPUT_STRINGS_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.TIME_VALUES_OPTION, displayOptionState[SPCChartBase.TIME_VALUES_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.CATEGORY_VALUES_OPTION, displayOptionState[SPCChartBase.CATEGORY_VALUES_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.CALCULATED_VALUES_OPTION, displayOptionState[SPCChartBase.CALCULATED_VALUES_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION, displayOptionState[SPCChartBase.PROCESS_CAPABILITY_VALUES_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION, displayOptionState[SPCChartBase.TOTAL_SAMPLES_VALUES_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.ALARM_STATUS_VALUES_OPTION, displayOptionState[SPCChartBase.ALARM_STATUS_VALUES_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.NOTES_OPTION, displayOptionState[SPCChartBase.NOTES_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.ENTIRE_TABLE_OPTION, displayOptionState[SPCChartBase.ENTIRE_TABLE_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.PRIMARY_CHART_OPTION, displayOptionState[SPCChartBase.PRIMARY_CHART_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.SECONDARY_CHART_OPTION, displayOptionState[SPCChartBase.SECONDARY_CHART_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.THIRD_CHART_OPTION, displayOptionState[SPCChartBase.THIRD_CHART_OPTION]);
            RestoreSPCChartDisplayOptionState(SPCChartBase.ZOOM_OPTION, displayOptionState[SPCChartBase.ZOOM_OPTION]);

        }

        /// <summary>
        /// Restores one display option from its two-bit state, the inverse of
        /// CalcOptionDisplayState: 0 not saved and toggles off, 1 saved and toggles off, 2 saved,
        /// toggles on and the option off, 3 saved, toggles on and the option on. With the toggles
        /// off the option cannot be switched, so it is shown exactly when it is saved (state 1).
        /// State 0 is also given for an option not saved while the toggles are on, so it leaves
        /// the shared toggle flag of the table rows or charts, and the option's display, as they are.
        /// </summary>
        /// <param name="optionid">the option id, INPUT_STRINGS_OPTION to ZOOM_OPTION.</param>
        /// <param name="state">the state that GetSPCChartDisplayOptionState returned for it.</param>
        public void RestoreSPCChartDisplayOptionState(int optionid, int state)
        {
            bool savestate = state >= 1;
            bool toggleson = state >= 2;
            bool currentstate = (state == 1) || (state == 3);
            if ((state == 0) && (optionid < ZOOM_OPTION))
                toggleson = (optionid <= ENTIRE_TABLE_OPTION) ? EnableTableRowToggles : EnableChartToggles;
            switch (optionid)
            {
                case INPUT_STRINGS_OPTION:
                    SaveEnableInputStringsDisplay = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case TIME_VALUES_OPTION:
                    SaveEnableTimeValues = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case CATEGORY_VALUES_OPTION:
                    SaveEnableCategoryValues = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case CALCULATED_VALUES_OPTION:
                    SaveEnableCalculatedValues = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case PROCESS_CAPABILITY_VALUES_OPTION:
                    SaveEnableProcessCapabilityValues = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case TOTAL_SAMPLES_VALUES_OPTION:
                    SaveEnableTotalSamplesValues = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case ALARM_STATUS_VALUES_OPTION:
                    SaveEnableAlarmStatusValues = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case NOTES_OPTION:
                    SaveEnableNotes = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case ENTIRE_TABLE_OPTION:
                    // GetSPCChartDisplayOptionState takes the button's visibility as the saved
                    // enable of the entire table.
                    enableEntireTableToggle.Visible = savestate;
                    EnableTableRowToggles = toggleson;
                    break;
                case PRIMARY_CHART_OPTION:
                    SaveEnablePrimaryChart = savestate;
                    EnableChartToggles = toggleson;
                    break;
                case SECONDARY_CHART_OPTION:
                    SaveEnableSecondaryChart = savestate;
                    EnableChartToggles = toggleson;
                    break;
                case THIRD_CHART_OPTION:
                    SaveEnableThirdChart = savestate;
                    EnableChartToggles = toggleson;
                    break;
                case ZOOM_OPTION:
                    EnableZoomToggles = toggleson;
                    break;
            }
            if (state == 0)
                return;
            if (optionid == ENTIRE_TABLE_OPTION)
            {
                // The rows of the table have their own states, so only the flag is set here.
                enableEntireTable = currentstate;
            }
            else if (optionid == ZOOM_OPTION)
            {
                // Zoom is switched only on a change, since switching it off also restores the
                // layout saved when it was switched on.
                if (enableZoom != currentstate)
                {
                    EnableSPCChartDisplayOption(optionid, currentstate);
                }
            }
            else
            {
                EnableSPCChartDisplayOption(optionid, currentstate);
            }
        }

        /// <summary>
        /// Shows (true) or hides (false) the option toggle buttons. The toggle row above the table
        /// is kept free only while they are shown.
        /// </summary>
        public void SetDisplayOptionToggles(bool value)
        {
            enableDisplayOptionToggles = value;
            tableStartPosY = value ? chartTable.textRowSpacing : 0.0;
        }

        /// <summary>
        /// Used to retrieve the current display state for individual chart options
        /// </summary>
        /// SimpleChartDisplayValues.ENABLE_INPUT_STRINGS0,
        /// SimpleChartDisplayValues.ENABLE_JOB_NUM1,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_NUM2,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_3,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_AVG_RANGE4,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_SD5,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_RANGE6,
        /// SimpleChartDisplayValues.ENABLE_SAMPLE_C_CHART_X7,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_1_STAT8,
        /// SimpleChartDisplayValues.ENABLE_OTHER_SUMMARY_2_STAT9,
        /// SimpleChartDisplayValues.ENABLE_PRIMARY_CHART10,
        /// SimpleChartDisplayValues.ENABLE_SECONDARY_CHART11,
        /// SimpleChartDisplayValues.ENABLE_THIRD_CHART12,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_1_CHART13,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_2_CHART14,
        /// SimpleChartDisplayValues.ENABLE_CUSTOM_3_CHART15<br/>
        /// <param name="optionid">the chart option id see <see cref="SimpleChartDisplayValues"/>.</param>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="M:GetChartDisplayOptionState(System.Int32)"]/*' />
        public int GetSPCChartDisplayOptionState(int optionid)
        {
            int returncode = 0;
            switch (optionid)
            {
                case INPUT_STRINGS_OPTION:
                    returncode = CalcOptionDisplayState(EnableInputStringsDisplay, SaveEnableInputStringsDisplay, EnableTableRowToggles);
                    break;
                case TIME_VALUES_OPTION:
                    returncode = CalcOptionDisplayState(EnableTimeValues, SaveEnableTimeValues, EnableTableRowToggles);
                    break;
                case CATEGORY_VALUES_OPTION:
                    returncode = CalcOptionDisplayState(EnableCategoryValues, SaveEnableCategoryValues, EnableTableRowToggles);
                    break;
                case CALCULATED_VALUES_OPTION:
                    returncode = CalcOptionDisplayState(EnableCalculatedValues, SaveEnableCalculatedValues, EnableTableRowToggles);
                    break;
                case PROCESS_CAPABILITY_VALUES_OPTION:
                    returncode = CalcOptionDisplayState(EnableProcessCapabilityValues, SaveEnableProcessCapabilityValues, EnableTableRowToggles);
                    break;
                case TOTAL_SAMPLES_VALUES_OPTION:
                    returncode = CalcOptionDisplayState(EnableTotalSamplesValues, SaveEnableTotalSamplesValues, EnableTableRowToggles);
                    break;
                case ALARM_STATUS_VALUES_OPTION:
                    returncode = CalcOptionDisplayState(EnableAlarmStatusValues, SaveEnableAlarmStatusValues, EnableTableRowToggles);
                    break;
                case NOTES_OPTION:
                    returncode = CalcOptionDisplayState(EnableNotes, SaveEnableNotes, EnableTableRowToggles);
                    break;
                case ENTIRE_TABLE_OPTION:
                    // For the entire table, the button's visibility stands in for the saved
                    // enable.
                    returncode = CalcOptionDisplayState(enableEntireTable, enableEntireTableToggle.Visible, EnableTableRowToggles);
                    break;
                case PRIMARY_CHART_OPTION:
                    // Chart states use EnableChartToggles, while rows 0 to 8 use
                    // EnableTableRowToggles.
                    returncode = CalcOptionDisplayState(PrimaryChart.DisplayChart, SaveEnablePrimaryChart, EnableChartToggles);
                    break;
                case SECONDARY_CHART_OPTION:
                    returncode = CalcOptionDisplayState(SecondaryChart.DisplayChart, SaveEnableSecondaryChart, EnableChartToggles);
                    break;
                case THIRD_CHART_OPTION:
                    returncode = CalcOptionDisplayState(ThirdChart.DisplayChart, SaveEnableThirdChart, EnableChartToggles);
                    break;
                case ZOOM_OPTION:
                    // Zoom availability is taken from EnableZoomToggles for both the saved and the
                    // toggle argument, so the result is either 0 or one of 2 and 3.
                    returncode = CalcOptionDisplayState(enableZoom, EnableZoomToggles, EnableZoomToggles);
                    break;
            }
            return returncode;
        }
    }
}
