/*
 * Lays out each stacked SPC subgraph and computes control limits and per-record alarm states for
 * the secondary and third charts. InitChartObjects is called once per subgraph. On the call where
 * chartCntr is zero it splits the vertical space among the displayed charts, and it advances the
 * shared currentChartPosition so that each later call stacks below the previous one. It then adds
 * axes, labels, grids, titles, data plots, limit lines and annotations to the view, and calls
 * EnhanceLineMarkerPlotSymbols to restyle points that raised alarms. The AutoCalculate methods
 * write into chartData's alarm arrays, per record, the index of the control limit that alarmed.
 * The symbol emphasis reflects whatever those arrays hold when the chart objects are built.
 */
using System;
using System.Windows;
using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;


namespace com.ixnerel.spcchartwpf6
{
    public partial class SPCChartBase : ChartView
    {
        /// <summary>
        /// Gives every point of both process-variable plots a clone of that plot's own symbol
        /// attributes. In symbol-emphasis mode it then restyles each point in the data-table window
        /// whose alarm entry leads to a real limit record. Working on clones keeps per-point
        /// changes off the plots' shared symbol attributes.
        /// </summary>
        private void EnhanceLineMarkerPlotSymbols(SPCChartObjects chartobjects)
        {
            // The first process-variable plot is cast to SimpleLineMarkerPlot to reach its symbol
            // attributes, and the clone is what the segments are initialized from.
            ChartAttribute attrib1 = (ChartAttribute)((SimpleLineMarkerPlot)chartobjects.processVariableData.spcPlotObj).SymbolAttributes.Clone();

            // Segment attributes are initialized for currentNumberRecords points before any single
            // point is restyled, so unalarmed points end up with the plot's normal symbol.
            chartobjects.processVariableData.spcPlotObj.InitSegmentAttributes(attrib1, chartData.currentNumberRecords);

            ChartAttribute attrib2 = (ChartAttribute)((SimpleLineMarkerPlot)chartobjects.processVariableData2.spcPlotObj).SymbolAttributes.Clone();

            chartobjects.processVariableData2.spcPlotObj.InitSegmentAttributes(attrib2, chartData.currentNumberRecords);

            if (this.chartAlarmEmphasisMode == QCSPCConstants.ALARM_SYMBOL_EMPHASIS)
            {
                bool emphasizeFlag = false;

                // Only indexes from datatableStartIndex up to, but not including,
                // datatableStopIndex are examined. For example, start 10 and stop 15 visit points
                // 10 through 14.
                for (int i = chartData.datatableStartIndex; i < chartData.datatableStopIndex; i++)
                {
                    // Fresh clones are made on each pass so the color, size and symbol changed for
                    // one alarmed point do not carry into the next point's attributes.
                    attrib1 = (ChartAttribute)((SimpleLineMarkerPlot)chartobjects.processVariableData.spcPlotObj).SymbolAttributes.Clone();
                    attrib2 = (ChartAttribute)((SimpleLineMarkerPlot)chartobjects.processVariableData2.spcPlotObj).SymbolAttributes.Clone();

                    emphasizeFlag = false;
                    // The fill flag is read from the primary plot's current segment for this
                    // point, so an emphasized primary symbol keeps its filled or hollow state.
                    bool fillflag = chartobjects.processVariableData.spcPlotObj.GetSegmentAttributes(i).GetFillFlag();

                    // chartPosition picks the alarm array: 0 uses the primary array, 1 the
                    // secondary and 2 the third. Any other value leaves emphasizeFlag false, and
                    // the point keeps the attributes set by InitSegmentAttributes.
                    if (chartobjects.chartPosition == 0)
                    {
                        // The alarm array holds, for each point, an index into controlLimitValues.
                        // The record found there supplies the emphasis color.
                        SPCControlLimitRecord spccontrolLimitRecord = (SPCControlLimitRecord)chartData.controlLimitValues[chartData.primaryControlLimitAlarms[i]];
                        SPCControlPlotObjectData spcplotobjectdata = spccontrolLimitRecord.spcPlotObjectData;

                        // A record of type NO_LIMIT, or one without plot-object data, leaves the
                        // point with its normal symbol.
                        if (spccontrolLimitRecord.controlLimitType != QCSPCConstants.NO_LIMIT && spcplotobjectdata != null)
                        {
                            attrib2.SetFillColor(spccontrolLimitRecord.symbolColor);
                            attrib1.SetFillColor(spccontrolLimitRecord.symbolColor);

                            attrib1.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                            attrib2.SetSymbolSize(chartobjects.outOfLimitSymbolSize);

                            attrib1.SymbolType = chartobjects.outOfLimitSymbolNumber;
                            attrib2.SymbolType = chartobjects.outOfLimitSymbolNumber;

                            emphasizeFlag = true;
                        }
                    }
                    else
                    if (chartobjects.chartPosition == 1)
                    {
                        // This is the same lookup as position 0, but against the secondary chart's
                        // alarm array, which the AutoCalculateSecondaryControlLimits methods fill.
                        SPCControlLimitRecord spccontrolLimitRecord = (SPCControlLimitRecord)chartData.controlLimitValues[chartData.secondaryControlLimitAlarms[i]];
                        SPCControlPlotObjectData spcplotobjectdata = spccontrolLimitRecord.spcPlotObjectData;

                        if (spccontrolLimitRecord.controlLimitType != QCSPCConstants.NO_LIMIT && spcplotobjectdata != null)
                        {
                            attrib2.SetFillColor(spccontrolLimitRecord.symbolColor);
                            attrib1.SetFillColor(spccontrolLimitRecord.symbolColor);

                            attrib1.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                            attrib2.SetSymbolSize(chartobjects.outOfLimitSymbolSize);

                            attrib1.SymbolType = chartobjects.outOfLimitSymbolNumber;
                            attrib2.SymbolType = chartobjects.outOfLimitSymbolNumber;

                            emphasizeFlag = true;
                        }
                    }
                    else
                    if (chartobjects.chartPosition == 2)
                    {
                        // This is the same lookup against the third chart's alarm array, which
                        // AutoCalculateThirdControlLimits fills.
                        SPCControlLimitRecord spccontrolLimitRecord = (SPCControlLimitRecord)chartData.controlLimitValues[chartData.thirdControlLimitAlarms[i]];
                        SPCControlPlotObjectData spcplotobjectdata = spccontrolLimitRecord.spcPlotObjectData;

                        if (spccontrolLimitRecord.controlLimitType != QCSPCConstants.NO_LIMIT && spcplotobjectdata != null)
                        {
                            attrib2.SetFillColor(spccontrolLimitRecord.symbolColor);
                            attrib1.SetFillColor(spccontrolLimitRecord.symbolColor);

                            attrib1.SetSymbolSize(chartobjects.outOfLimitSymbolSize);
                            attrib2.SetSymbolSize(chartobjects.outOfLimitSymbolSize);

                            attrib1.SymbolType = chartobjects.outOfLimitSymbolNumber;
                            attrib2.SymbolType = chartobjects.outOfLimitSymbolNumber;

                            emphasizeFlag = true;
                        }
                    }
                    // Emphasized points use the limit's fill color as their outline color as well,
                    // and are written back into both plots at index i.
                    if (emphasizeFlag == true)
                    {
                        attrib1.SetPrimaryColor(attrib1.GetFillColor());
                        attrib2.SetPrimaryColor(attrib2.GetFillColor());

                        // Only the primary plot's attribute gets the saved fill flag back; the
                        // second plot keeps the fill flag of its fresh clone.
                        attrib1.SetFillFlag(fillflag);

                        chartobjects.processVariableData.spcPlotObj.SetSegmentAttributes(i, attrib1);
                        chartobjects.processVariableData2.spcPlotObj.SetSegmentAttributes(i, attrib2);
                    }
                }
            }
        }

        /// <summary>
        /// Positions one subgraph on the page and registers all of its drawable objects with the
        /// view, in the order they are added here. It does nothing when chartData is null or when
        /// none of the three charts is displayed.
        /// </summary>
        private void InitChartObjects(SPCChartObjects chartobjects)
        {

            double tempbottomLabelMargin = this.bottomLabelMargin;

            if (chartData != null)
            {
                int numberrecords = chartData.CurrentNumberRecords;

                ChartView chartview = this;

                // The event chart is initialized before the displayed-chart count is checked, so
                // this still runs when the method then returns early.
                InitializeEventChart(chartobjects);

                int numberOfCharts = 0;

                if (primaryChart.DisplayChart == true)
                    numberOfCharts++;

                if (secondaryChart.DisplayChart == true)
                    numberOfCharts++;

                if (thirdChart.DisplayChart == true)
                    numberOfCharts++;


                if (numberOfCharts == 0)
                    return;

                // calculate the height of subgraphs
                if (chartCntr == 0)
                {
                    // Height is computed only when chartCntr is zero; later calls reuse
                    // chartHeightNorm and the currentChartPosition left by the previous call.
                    // Example: a start of 0.1, adjGraphBottomPos of 0.9 and a bottom label margin
                    // of 0.05 leave 0.75. With 2 charts and interGraphMargin 0.05, each chart is
                    // (0.75 - 0.05) / 2 = 0.35 high.
                    currentChartPosition = chartTable.CurrentRowPosition + graphTopTableOffset;
                    double currentheight = adjGraphBottomPos - currentChartPosition-tempbottomLabelMargin;
                    chartHeightNorm = (currentheight - (numberOfCharts - 1) * interGraphMargin) / numberOfCharts;
                }


                // Each position records its own top and bottom, then advances currentChartPosition
                // by the height plus the margin, so subgraphs stack in call order. Continuing the
                // example, position 0 spans 0.1 to 0.45, and the next chart starts at 0.5 and ends
                // at 0.85. An unknown position sets no border on the transform.
                switch (chartobjects.chartPosition)
                {
                    case 0:
                        graphStartPosY1 = currentChartPosition;
                        graphStopPosY1 = (graphStartPosY1 + chartHeightNorm);
                        currentChartPosition = graphStopPosY1 + interGraphMargin;

                        // The plot area is set on the transform before the axes below are
                        // initialized against that transform.
                        chartobjects.pPhysTransform1.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY1, graphStopPosX, graphStopPosY1);
                        break;
                    case 1:
                        graphStartPosY2 = currentChartPosition;
                        graphStopPosY2 = (graphStartPosY2 + chartHeightNorm);
                        currentChartPosition = graphStopPosY2 + interGraphMargin;

                        chartobjects.pPhysTransform1.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY2, graphStopPosX, graphStopPosY2);
                        break;

                    case 2:
                        graphStartPosY3 = currentChartPosition;
                        graphStopPosY3 = (graphStartPosY3 + chartHeightNorm);
                        currentChartPosition = graphStopPosY3 + interGraphMargin;

                        chartobjects.pPhysTransform1.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY3, graphStopPosX, graphStopPosY3);
                        break;
                }

                // add graphics to chart

                if ((primaryChart.DisplayChart == false && secondaryChart.DisplayChart == true) ||
                    (primaryChart.DisplayChart == false && thirdChart.DisplayChart == true) ||
                    (primaryChart.DisplayChart == true))
                        chartview.AddChartObject(chartobjects.graphBackground);

                chartview.AddChartObject(chartobjects.plotBackground);

                chartobjects.xAxis.InitAxis(chartobjects.pPhysTransform1, QCChart2DConstants.X_AXIS_TYPE);
                chartobjects.xAxis.CalcAutoAxis();
                chartview.AddChartObject(chartobjects.xAxis);

                chartobjects.yAxis1.InitAxis(chartobjects.pPhysTransform1, QCChart2DConstants.Y_AXIS_TYPE);
                chartobjects.yAxis1.CalcAutoAxis();
                chartview.AddChartObject(chartobjects.yAxis1);

                chartobjects.yAxis2.InitAxis(chartobjects.pPhysTransform1, QCChart2DConstants.Y_AXIS_TYPE);
                chartobjects.yAxis2.CalcAutoAxis();
                // The second y axis is placed at the transform's stop x with a signed right-angle
                // tick direction, giving a y axis on the right edge of the plot area.
                chartobjects.yAxis2.AxisIntercept = chartobjects.pPhysTransform1.GetScaleStopX();
                chartobjects.yAxis2.AxisTickDir = QCChart2DConstants.SIGNED_RIGHT_ANGLE;

                chartview.AddChartObject(chartobjects.yAxis2);

                // The x labels are generated from xAxis after CalcAutoAxis has produced its ticks
                // above.
                chartobjects.xAxisLab.SetBaseAxis(chartobjects.xAxis);
                chartobjects.xAxisLab.CalcAutoAxisLabels();


                // In events-only mode, ticks on xEventAxis are suppressed. Each tick event on the
                // base axis takes its label from axisUserDefinedStrings, indexed by the event's
                // position truncated to int, so an event at position 3.0 takes entry 3. Null ticks
                // and null events are skipped.
                if (xAxisStringLabelMode == QCSPCConstants.EVENTS_ONLY)
                {
                    chartobjects.xEventAxis.TickRule = QCChart2DConstants.SUPPRESSED_TICK;

                    TickMark tickmarks = null;
                    ChartEvent tickEvent = null;
                    for (int i = 0; i < (chartobjects.xAxisLab.BaseAxis.AxisTicksArrayList.Count); i++)
                    {
                        tickEvent = null;
                        tickmarks = (TickMark)chartobjects.xAxisLab.BaseAxis.AxisTicksArrayList[i];

                        if (tickmarks != null)
                            tickEvent = tickmarks.TickEvent;

                        if (tickEvent != null)
                            tickEvent.AxisLabel = chartData.axisUserDefinedStrings[(int)tickEvent.Position];
                    }
                }
    
                chartobjects.xAxisLab.SetTextRotation(xAxisLabelRotation);
                chartobjects.xAxisLab.SetOverlapLabelMode(xAxisOverlapLabelMode);

                // Tick placement on the x axis starts from the transform's minimum x scale value.
                chartobjects.xAxis.SetAxisTickOrigin(chartobjects.pPhysTransform1.ScaleMinX);

                // for overlapping Primary and Secondary Charts
                chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;

                chartview.AddChartObject(chartobjects.xAxisLab);

                // The y labels and the y title are attached to yAxis1, not to yAxis2.
                chartobjects.yAxisLab.SetBaseAxis(chartobjects.yAxis1);
                chartobjects.yAxisLab.CalcAutoAxisLabels();
                chartview.AddChartObject(chartobjects.yAxisLab);

                // With a second process variable, the title becomes the title for chartValueIndex
                // + 1, a separator, then the title for chartValueIndex. Titles A and B for those
                // indexes give "B  |  A".
                string s = chartData.GetYAxisTitle(chartobjects.chartValueSource, chartobjects.chartValueIndex);

                if (chartobjects.enableProcessVariableData2 == true)
                {
                    s = chartData.GetYAxisTitle(chartobjects.chartValueSource, chartobjects.chartValueIndex + 1) + "  |  " + s;
                }

                chartobjects.yAxisTitle.SetTitleAxis(chartobjects.yAxis1);
                chartobjects.yAxisTitle.TextString = s;
                chartview.AddChartObject(chartobjects.yAxisTitle);

                chartobjects.xAxisTitle.SetTitleAxis(chartobjects.xAxis);
                chartview.AddChartObject(chartobjects.xAxisTitle);


                // adding grids to graph
                chartobjects.xGrid.InitGrid(chartobjects.xAxis, chartobjects.yAxis1, QCChart2DConstants.X_AXIS_TYPE, QCChart2DConstants.LINE_GRID);
                // With gridsOnTop set, each grid is moved to the foreground grid z-order level;
                // otherwise it keeps its default level.
                if (this.gridsOnTop)
                    chartobjects.xGrid.ZOrder = QCSPCConstants.FORE_GRID_LEVEL;
                chartview.AddChartObject(chartobjects.xGrid);

                chartobjects.yGrid.InitGrid(chartobjects.xAxis, chartobjects.yAxis1, QCChart2DConstants.Y_AXIS_TYPE, QCChart2DConstants.LINE_GRID);
                if (this.gridsOnTop)
                    chartobjects.yGrid.ZOrder = QCSPCConstants.FORE_GRID_LEVEL;
                chartview.AddChartObject(chartobjects.yGrid);

                // Main title.
                chartobjects.mainTitle.ChartObjScale = chartobjects.pPhysTransform1;
                chartobjects.mainTitle.TitleType = QCChart2DConstants.MAIN_CHART_TITLE;
                chartview.AddChartObject(chartobjects.mainTitle);

                // footer
                chartobjects.footer.ChartObjScale = chartobjects.pPhysTransform1;
                chartobjects.footer.TitleType = QCChart2DConstants.BOTTOM_RIGHT_TITLE;
                chartview.AddChartObject(chartobjects.footer);

                // Subheading for the chart.
                chartobjects.subHead.ChartObjScale = chartobjects.pPhysTransform1;
                chartobjects.subHead.TitleType = QCChart2DConstants.SUB_CHART_TITLE;
                chartview.AddChartObject(chartobjects.subHead);

                // add primary data data plot
                chartview.AddChartObject(chartobjects.processVariableData.spcPlotObj);

                // adjust symbols
                EnhanceLineMarkerPlotSymbols(chartobjects);

                // add second data data plot
                if (chartobjects.enableProcessVariableData2 == true)
                    chartview.AddChartObject(chartobjects.processVariableData2.spcPlotObj);


                // plot the sampled measurement values
                if (chartobjects.plotMeasurementValues == true)
                {
                    // Each sampled-data entry's plot gets its event dataset attached before being
                    // added to the view. An empty list adds nothing.
                    for (int j = 0; j < (chartobjects.SampledDataData.Count); j++)
                    {
                        SimpleDataset mdataset = chartobjects.GetSampledDataData(j).plotEventSimpleDataset;
                        SimpleVersaPlot svp = chartobjects.GetSampledDataData(j).spcPlotObj;
                        svp.SetDataset(mdataset);
                        chartview.AddChartObject(svp);
                    }
                }

                // add control limit lines
                for (int j = 0; j < (chartobjects.ControlLimitData.Count); j++)
                {
                    // Each limit line and its label are updated against this chart's transform
                    // before being added, and the label object is added only when labelLimit is
                    // set. base.AddChartObject calls the ChartView implementation directly,
                    // bypassing any override of AddChartObject in this class.
                    SPCControlPlotObjectData spcplotobjectdata = chartobjects.GetControlLimitData(j);

                    UpdateControlLimitLabel(chartobjects.pPhysTransform1, spcplotobjectdata, 2, 0);
                    UpdateControlLine(chartobjects.pPhysTransform1, spcplotobjectdata);
                    base.AddChartObject(spcplotobjectdata.spcPlotObj);

                    if (spcplotobjectdata.labelLimit == true)
                    {
                        base.AddChartObject(spcplotobjectdata.LineLabelObj);
                    }
                }

                // add annotations
                for (int j = 0; j < (chartobjects.annotationArray.Count); j++)
                {
                    // Annotations take this chart's transform so their positions map into this
                    // subgraph.
                    SPCAnnotation spc1 = (SPCAnnotation)chartobjects.annotationArray[j];
                    spc1.SetChartObjScale(chartobjects.pPhysTransform1);
                    chartview.AddChartObject(spc1);
                }

                // Data tooltips are set up only for the subgraph at position 0.
                if (chartobjects.chartPosition == 0)
                    InitializeDataToolTips(chartobjects);

            }
        }

        /// <summary>
        /// Computes the secondary chart's centerline and limits and writes them into every limit
        /// record of that chart. It then fills chartData.secondaryControlLimitAlarms with, for each
        /// record, the index of the limit that alarmed. Variable-sample-size charts recompute the
        /// limits for each record; other charts check values against constant limits. Nothing
        /// happens without chartData.
        /// </summary>
        public void AutoCalculateSecondaryControlLimits()
        {
            if (chartData != null)
            {


                // These are the outputs of the limit calculation: controlLimit is stored as the
                // centerline, the two arrays are filled by chartData, and d2 and d3 are passed by
                // reference to the variable-size routine.
                double controlLimit = 0;
                double[] controlLimit2 = new double[3];
                double[] controlLimit3 = new double[3];
                double d2 = 1.0;
                double d3 = 1.0;
                double limitsigma2 = 0.0;


                // The variable-size routine is called first with the first subgroup's size and a
                // final argument of true; the per-record calls below pass false.
                if (this.IsVariableSampleSizeControlChart() == true)
                {
                    chartData.GetSecondaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref controlLimit, ref d2, ref d3, controlLimit2, controlLimit3, chartData.numberSamplesPerSubgroup[0], true);
                }
                else
                {
                    chartData.GetSecondaryControlLimits(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref controlLimit, controlLimit2, controlLimit3);
                }

                {
                    for (int i = 0; i < (secondaryChart.ControlLimitData.Count); i++)
                    {
                        SPCControlPlotObjectData spcplotobjectdata = secondaryChart.GetControlLimitData(i);

                        // limitSigma2 is the first entry of controlLimit3 minus the second, so
                        // entries 12.0 and 8.0 give 4.0. In the variable-size path, each iteration
                        // after the first uses controlLimit and controlLimit3 as the last
                        // per-record call of the previous iteration left them, not as the initial
                        // call set them.
                        AssignLimitValue(spcplotobjectdata, controlLimit, controlLimit2, controlLimit3);
                        limitsigma2 = controlLimit3[0] - controlLimit3[1];

                        spcplotobjectdata.ControlLimitRecord.limitSigma2 = limitsigma2;
                        spcplotobjectdata.ControlLimitRecord.centerlineValue = controlLimit;

                        if (this.IsVariableSampleSizeControlChart() == true)
                        {
                            // The plot data is reset before history values are appended to it, one
                            // per record.
                            spcplotobjectdata.Reset();

                            // The shared alarm array is cleared to NO_ALARM only for the first
                            // limit, so later limits compete with alarms already stored by earlier
                            // ones.
                            if (i == 0)
                            {
                                chartData.secondaryControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);
                            }

                            for (int j = 0; j < chartData.CurrentNumberRecords; j++)
                            {
                                // UpdateIndex is set to j, and record j's subgroup size is both
                                // stored in sampleSubgroupSize_VSS and passed to the call, so each
                                // record gets limits for its own size.
                                chartData.UpdateIndex = j;
                                chartData.sampleSubgroupSize_VSS = chartData.numberSamplesPerSubgroup[j];
                                chartData.GetSecondaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref controlLimit, ref d2, ref d3, controlLimit2, controlLimit3, chartData.sampleSubgroupSize_VSS, false);
                                AssignLimitValue(spcplotobjectdata, controlLimit, controlLimit2, controlLimit3);

                                SPCControlLimitRecord spccontrolLimitRecord = spcplotobjectdata.ControlLimitRecord;
                                // Each record appends its current limit value, so the history
                                // grows by one value per record, in record order.
                                spccontrolLimitRecord.AddControlLimitHistoryValue(spccontrolLimitRecord.ControlLimitValue);

                                // Only limits whose controlLimitType is above zero are checked for
                                // alarms; other limits only contribute history.
                                if (spccontrolLimitRecord.controlLimitType > 0)
                                {
                                    if (j < chartData.CurrentNumberRecords)
                                    {
                                        double p = chartData.GetCalculatedValue(secondaryChart.chartValueIndex, j);

                                        // check1 tests the secondary chart's calculated value
                                        // against the limit, and check2 reports a forced alarm for
                                        // this chart and limit type. The single | evaluates both
                                        // calls.
                                        bool check1 = spccontrolLimitRecord.CheckAlarm(p);
                                        bool check2 = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).CheckAlarmForcing(QCSPCConstants.SECONDARY_CHART, spccontrolLimitRecord.ControlLimitType);

                                        if (check1 | check2)
                                        {
                                            // When a forced alarm is on for this record, the entry
                                            // is first reset to NO_ALARM, so the branches below
                                            // then store this limit regardless of earlier alarms.
                                            if (((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(QCSPCConstants.SECONDARY_CHART) == QCSPCConstants.ALARM_IS_ON)
                                            {
                                                chartData.secondaryControlLimitAlarms[j] = QCSPCConstants.NO_ALARM;
                                            }

                                            // For a lower limit, the stored alarm is replaced when
                                            // this limit's value is smaller or when no alarm is
                                            // stored. For example, a stored limit at 5.0 gives way
                                            // to a crossed limit at 3.0, so the lowest crossed
                                            // limit wins.
                                            if (spccontrolLimitRecord.ControlLimitType == QCSPCConstants.LOWER_CONTROL_LIMIT)
                                            {
                                                if (chartData.GetControlLimitValue(spccontrolLimitRecord.spcControlLimitIndex) < chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) || ((chartData.secondaryControlLimitAlarms[j]) == QCSPCConstants.NO_ALARM))
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }

                                                if (((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(QCSPCConstants.SECONDARY_CHART) == QCSPCConstants.ALARM_IS_ON)
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }

                                            }
                                            else if (spccontrolLimitRecord.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
                                            {
                                                // This mirrors the lower case: an upper limit
                                                // replaces the stored alarm when its value is
                                                // greater or when no alarm is stored.
                                                if (chartData.GetControlLimitValue(spccontrolLimitRecord.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) || ((chartData.secondaryControlLimitAlarms[j]) == QCSPCConstants.NO_ALARM))
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }

                                                if (((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(QCSPCConstants.SECONDARY_CHART) == QCSPCConstants.ALARM_IS_ON)
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }

                                            }
                                            else if (spccontrolLimitRecord.ControlLimitType >= QCSPCConstants.RULE1 && spccontrolLimitRecord.ControlLimitType <= QCSPCConstants.RULE5)
                                            {
                                                // In this method, rule types RULE1 through RULE5
                                                // overwrite the stored alarm unconditionally.
                                                chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                if (((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(QCSPCConstants.SECONDARY_CHART) == QCSPCConstants.ALARM_IS_ON)
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }
                                            }

                                            // With autoLogAlarmsAsNotes set, each alarm found is
                                            // also added as a note at the record's time value. A
                                            // record that alarms on several limits gets a note for
                                            // each.
                                            if (chartData.autoLogAlarmsAsNotes == true)
                                            {
                                                chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), spccontrolLimitRecord);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Outside variable-size charts, only limits in CONST1 or CONST2 mode
                            // are processed. The NO_ALARM reset at i == 0 therefore happens only
                            // when the first limit is in one of these modes.
                            if ((spcplotobjectdata.limitMode == QCSPCConstants.CONST1_CONTROLLIMIT) || (spcplotobjectdata.limitMode == QCSPCConstants.CONST2_CONTROLLIMIT))
                            {
                                SPCControlLimitRecord spccontrolLimitRecord = spcplotobjectdata.ControlLimitRecord;


                                if (i == 0)
                                {
                                    chartData.secondaryControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);
                                }

                                // The loop runs over the length of the limit's value array rather
                                // than the record count, so the j < CurrentNumberRecords test
                                // below is what bounds the alarm checks.
                                for (int j = 0; j < (spccontrolLimitRecord.ControlLimitValues.Length); j++)
                                {

                                    // store the control limit value
                                    // if it's a control limit that indicates an alarm
                                    if (spccontrolLimitRecord.spcPlotObjectData.spcControlLimitType != (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_RIGHT_SPEC && spccontrolLimitRecord.spcPlotObjectData.spcControlLimitType != (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LEFT_SPEC)
                                        spccontrolLimitRecord.SetControlLimitHistoryValue(j, spccontrolLimitRecord.ControlLimitValue);

                                    if (spccontrolLimitRecord.controlLimitType > 0)
                                    {
                                        // For individual-range charts the first record is never checked for an
                                        // alarm.
                                        if (spcChartType != QCSPCConstants.INDIVIDUAL_RANGE_CHART || (spcChartType == QCSPCConstants.INDIVIDUAL_RANGE_CHART && j > 0))
                                        {
                                            // Indexes past the current record count get a history
                                            // value but no alarm check.
                                            if (j < chartData.CurrentNumberRecords)
                                            {
                                                double p = 0;

                                                // The tested value comes from the limit's own
                                                // calculatedValueSrc when one is set; otherwise it
                                                // comes from chartData using the primary chart's
                                                // value index.
                                                if (spccontrolLimitRecord.calculatedValueSrc != null)
                                                {
                                                    p = spccontrolLimitRecord.calculatedValueSrc.CalculatedValues[j];
                                                }
                                                else
                                                {
                                                    p = chartData.GetCalculatedValue(primaryChart.chartValueIndex, j);
                                                }
                                                // This check also receives the record index j,
                                                // unlike the variable-size path.
                                                bool check1 = spccontrolLimitRecord.CheckAlarm(p, j);
                                                bool check2 = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).CheckAlarmForcing(QCSPCConstants.SECONDARY_CHART, spccontrolLimitRecord.ControlLimitType);

                                                if (check1 | check2)
                                                {

                                                    // A hit stores this limit's index for the record,
                                                    // replacing any alarm that an earlier limit stored
                                                    // there.
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;

                                                    if (((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(QCSPCConstants.SECONDARY_CHART) == QCSPCConstants.ALARM_IS_ON)
                                                    {
                                                        chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                    }

                                                    if (spccontrolLimitRecord.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
                                                    {
                                                        if (chartData.GetControlLimitValue(spccontrolLimitRecord.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) || ((chartData.secondaryControlLimitAlarms[j]) == QCSPCConstants.NO_ALARM))
                                                        {
                                                            chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                        }

                                                        if (((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(QCSPCConstants.SECONDARY_CHART) == QCSPCConstants.ALARM_IS_ON)
                                                        {
                                                            chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                        }
                                                    }

                                                    // Alarms are logged as notes at the record's time
                                                    // value when autoLogAlarmsAsNotes is set.
                                                    if (chartData.autoLogAlarmsAsNotes == true)
                                                    {
                                                        chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), spccontrolLimitRecord);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Runs the same calculation as AutoCalculateSecondaryControlLimits, with these
        /// differences. The variable-size path ignores forced alarms and never clears
        /// secondaryControlLimitAlarms, and rule alarms there are stored only into empty entries.
        /// The constant path stores history for every limit type and has no separate forced-alarm
        /// override.
        /// </summary>
        public void AutoCalculateSecondaryControlLimits2()
        {
            if (chartData != null)
            {


                double controlLimit = 0;
                double[] controlLimit2 = new double[3];
                double[] controlLimit3 = new double[3];
                double d2 = 1.0;
                double d3 = 1.0;
                double limitsigma2 = 0.0;


                if (this.IsVariableSampleSizeControlChart() == true)
                {
                    chartData.GetSecondaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref controlLimit, ref d2, ref d3, controlLimit2, controlLimit3, chartData.numberSamplesPerSubgroup[0], true);
                }
                else
                {
                    chartData.GetSecondaryControlLimits(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref controlLimit, controlLimit2, controlLimit3);
                }

                {
                    for (int i = 0; i < (secondaryChart.ControlLimitData.Count); i++)
                    {
                        SPCControlPlotObjectData spcplotobjectdata = secondaryChart.GetControlLimitData(i);

                        AssignLimitValue(spcplotobjectdata, controlLimit, controlLimit2, controlLimit3);
                        limitsigma2 = controlLimit3[0] - controlLimit3[1];

                        spcplotobjectdata.ControlLimitRecord.limitSigma2 = limitsigma2;
                        spcplotobjectdata.ControlLimitRecord.centerlineValue = controlLimit;

                        if (this.IsVariableSampleSizeControlChart() == true)
                        {
                            spcplotobjectdata.Reset();

                            // No NO_ALARM reset happens in this path, so the comparisons below
                            // start from whatever secondaryControlLimitAlarms already holds.
                            for (int j = 0; j < chartData.CurrentNumberRecords; j++)
                            {
                                chartData.UpdateIndex = j;
                                chartData.sampleSubgroupSize_VSS = chartData.numberSamplesPerSubgroup[j];
                                chartData.GetSecondaryControlLimits_VSS(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, defaultControlLimitSigma, ref controlLimit, ref d2, ref d3, controlLimit2, controlLimit3, chartData.sampleSubgroupSize_VSS, false);
                                AssignLimitValue(spcplotobjectdata, controlLimit, controlLimit2, controlLimit3);

                                SPCControlLimitRecord spccontrolLimitRecord = spcplotobjectdata.ControlLimitRecord;
                                spccontrolLimitRecord.AddControlLimitHistoryValue(spccontrolLimitRecord.ControlLimitValue);

                                if (spccontrolLimitRecord.controlLimitType > 0)
                                {
                                    if (j < chartData.CurrentNumberRecords)
                                    {
                                        double p = chartData.GetCalculatedValue(secondaryChart.chartValueIndex, j);

                                        // Only the value check counts here; forced-alarm settings
                                        // are not consulted.
                                        if (spccontrolLimitRecord.CheckAlarm(p) == true)
                                        {
                                            if (spccontrolLimitRecord.ControlLimitType == QCSPCConstants.LOWER_CONTROL_LIMIT)
                                            {
                                                if (chartData.GetControlLimitValue(spccontrolLimitRecord.spcControlLimitIndex) < chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) || ((chartData.secondaryControlLimitAlarms[j]) == QCSPCConstants.NO_ALARM))
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }
                                            }
                                            else if (spccontrolLimitRecord.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
                                            {
                                                if (chartData.GetControlLimitValue(spccontrolLimitRecord.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) || ((chartData.secondaryControlLimitAlarms[j]) == QCSPCConstants.NO_ALARM))
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }
                                            }
                                            else if (spccontrolLimitRecord.ControlLimitType >= QCSPCConstants.RULE1 && spccontrolLimitRecord.ControlLimitType <= QCSPCConstants.RULE5)
                                            {
                                                // Rule alarms fill only empty entries, so an alarm
                                                // stored earlier for this record is kept.
                                                if (chartData.secondaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                            }

                                            if (chartData.autoLogAlarmsAsNotes == true)
                                            {
                                                chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), spccontrolLimitRecord);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            if ((spcplotobjectdata.limitMode == QCSPCConstants.CONST1_CONTROLLIMIT) || (spcplotobjectdata.limitMode == QCSPCConstants.CONST2_CONTROLLIMIT))
                            {
                                SPCControlLimitRecord spccontrolLimitRecord = spcplotobjectdata.ControlLimitRecord;


                                if (i == 0)
                                {
                                    chartData.secondaryControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);
                                }

                                // History is set at each index of the value array for every limit
                                // type, spec limits included.
                                for (int j = 0; j < (spccontrolLimitRecord.ControlLimitValues.Length); j++)
                                {
                                    // store the control limit value
                                    spccontrolLimitRecord.SetControlLimitHistoryValue(j, spccontrolLimitRecord.ControlLimitValue);

                                    if (spccontrolLimitRecord.controlLimitType > 0)
                                    {
                                        // For individual-range charts, index 0 is never checked
                                        // for an alarm.
                                        if (spcChartType != QCSPCConstants.INDIVIDUAL_RANGE_CHART || (spcChartType == QCSPCConstants.INDIVIDUAL_RANGE_CHART && j > 0))
                                        {
                                            if (j < chartData.CurrentNumberRecords)
                                            {
                                                double p = 0;

                                                if (spccontrolLimitRecord.calculatedValueSrc != null)
                                                {
                                                    p = spccontrolLimitRecord.calculatedValueSrc.CalculatedValues[j];
                                                }
                                                else
                                                {
                                                    p = chartData.GetCalculatedValue(primaryChart.chartValueIndex, j);
                                                }

                                                bool check1 = spccontrolLimitRecord.CheckAlarm(p, j);
                                                bool check2 = ((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).CheckAlarmForcing(QCSPCConstants.SECONDARY_CHART, spccontrolLimitRecord.ControlLimitType);

                                                // A forced alarm still triggers through check2, but
                                                // no ALARM_IS_ON override is applied on top of it.
                                                if (check1 | check2)
                                                {
                                                    chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;

                                                    if (spccontrolLimitRecord.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
                                                    {
                                                        if (chartData.GetControlLimitValue(spccontrolLimitRecord.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.secondaryControlLimitAlarms[j]) || ((chartData.secondaryControlLimitAlarms[j]) == QCSPCConstants.NO_ALARM))
                                                        {
                                                            chartData.secondaryControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                        }
                                                    }

                                                    if (chartData.autoLogAlarmsAsNotes == true)
                                                    {
                                                        chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), spccontrolLimitRecord);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Computes the third chart's limits and alarms for three-way charts only; any other chart
        /// type returns at once. Only the constant-limit path exists here, and record 0 is never
        /// checked for an alarm.
        /// </summary>
        public void AutoCalculateThirdControlLimits()
        {


            if (spcChartType != QCSPCConstants.THREE_WAY_CHART)
                return;

            if (chartData != null)
            {

                double controlLimit = 0;
                double[] controlLimit2 = new double[3];
                double[] controlLimit3 = new double[3];
                double limitsigma2 = 0.0;

                // The third-chart calculation takes the value indexes of all three charts.
                chartData.GetThirdControlLimits(primaryChart.chartValueIndex, secondaryChart.chartValueIndex, thirdChart.chartValueIndex, defaultControlLimitSigma, ref controlLimit, controlLimit2, controlLimit3);

                {
                    for (int i = 0; i < (thirdChart.ControlLimitData.Count); i++)
                    {
                        SPCControlPlotObjectData spcplotobjectdata = thirdChart.GetControlLimitData(i);

                        AssignLimitValue(spcplotobjectdata, controlLimit, controlLimit2, controlLimit3);
                        limitsigma2 = controlLimit3[0] - controlLimit3[1];

                        spcplotobjectdata.ControlLimitRecord.limitSigma2 = limitsigma2;
                        spcplotobjectdata.ControlLimitRecord.centerlineValue = controlLimit;

                        if ((spcplotobjectdata.limitMode == QCSPCConstants.CONST1_CONTROLLIMIT) || (spcplotobjectdata.limitMode == QCSPCConstants.CONST2_CONTROLLIMIT))
                        {
                            SPCControlLimitRecord spccontrolLimitRecord = spcplotobjectdata.ControlLimitRecord;

                            // Third-chart alarms are cleared only when the first limit is in a
                            // constant mode.
                            if (i == 0)
                            {
                                chartData.thirdControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);
                            }

                            for (int j = 0; j < (spccontrolLimitRecord.ControlLimitValues.Length); j++)
                            {
                                // store the control limit value
                                // if it's a control limit that indicates an alarm
                                if (spccontrolLimitRecord.spcPlotObjectData.spcControlLimitType != (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_RIGHT_SPEC && spccontrolLimitRecord.spcPlotObjectData.spcControlLimitType != (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LEFT_SPEC)
                                    spccontrolLimitRecord.SetControlLimitHistoryValue(j, spccontrolLimitRecord.ControlLimitValue);

                                if (spccontrolLimitRecord.controlLimitType > 0)
                                {
                                    // j > 0 skips the first record, and j < CurrentNumberRecords
                                    // bounds the checks when the value array is longer than the
                                    // data.
                                    if (j > 0 && j < chartData.CurrentNumberRecords)
                                    {
                                        double p = 0;

                                        if (spccontrolLimitRecord.calculatedValueSrc != null)
                                        {
                                            p = spccontrolLimitRecord.calculatedValueSrc.CalculatedValues[j];
                                        }
                                        else
                                        {
                                            p = chartData.GetCalculatedValue(primaryChart.chartValueIndex, j);
                                        }

                                        // Only the value check applies; forced alarms are not read
                                        // for the third chart.
                                        if (spccontrolLimitRecord.CheckAlarm(p, j) == true)
                                        {
                                            chartData.thirdControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;

                                            if (spccontrolLimitRecord.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
                                            {
                                                if (chartData.GetControlLimitValue(spccontrolLimitRecord.spcControlLimitIndex) > chartData.GetControlLimitValue(chartData.thirdControlLimitAlarms[j]) || ((chartData.thirdControlLimitAlarms[j]) == QCSPCConstants.NO_ALARM))
                                                {
                                                    chartData.thirdControlLimitAlarms[j] = spccontrolLimitRecord.spcControlLimitIndex;
                                                }
                                            }

                                            // Each third-chart alarm is logged as a note when
                                            // autoLogAlarmsAsNotes is set.
                                            if (chartData.autoLogAlarmsAsNotes == true)
                                            {
                                                chartData.AddAlarmToNotes(j, chartData.GetTimeValue(j), spccontrolLimitRecord);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }


        }

        /// <summary>
        /// Rescales the secondary chart's y range, but only when data exists and that chart is
        /// displayed.
        /// </summary>
        public void AutoScaleSecondaryChartYRange()
        {
            if (chartData != null)
            {
                if (secondaryChart.DisplayChart == true)
                    AutoScaleChartYRange(secondaryChart);
            }
        }

        /// <summary>
        /// Sends the annotation to the primary chart when chart equals PRIMARY_CHART, and to the
        /// secondary chart for any other value. Returns the id from the chart-object overload, or 0
        /// when chartData is null.
        /// </summary>
        public int AddAnnotation(int chart, int datapointindex, string text, int just, ChartAttribute attrib)
        {
            int id = 0;

            if (chartData != null)
            {
                if (chart == SPCChartObjects.PRIMARY_CHART)
                    id = AddAnnotation(primaryChart, datapointindex, text, just, attrib);
                else
                    id = AddAnnotation(secondaryChart, datapointindex, text, just, attrib);
            }

            return id;
        }
    }


}
