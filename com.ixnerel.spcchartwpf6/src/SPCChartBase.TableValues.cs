/*
 * Fills the rows of the data table under the chart, draws the value labels on control limit lines,
 * builds the frequency histogram beside the plot, and recomputes control limits from batches of
 * samples. Each table row builder advances the table a row and adds a header label, saving the
 * first one in tableTemplates. It then moves to graphStartPosX and adds one cell per sample index,
 * from datatableStartIndex up to but not including datatableStopIndex. Each cell is bracketed by
 * PreAdjustTextForAlarmEmphasis and PostAdjustTextForAlarmEmphasis, which share the oldBGMode,
 * oldBgColor1 and oldBgColor2 fields: the first saves the table's background state and the second
 * restores it. Both read the per-sample alarm arrays, where a nonzero entry indexes
 * controlLimitValues and zero counts as no alarm.
 */
using com.ixnerel.chart2dwpf6;
using System.Collections.Generic;
using System.Windows.Media;

namespace com.ixnerel.spcchartwpf6
{
    public partial class SPCChartBase : ChartView
    {
        #region Functions & Subroutines

        /// <summary>
        /// Does nothing unless labelLimit is set. Otherwise it writes the limit's name and value
        /// into the limit's LineLabelObj at the right end of the x scale, at the height of the
        /// limit's value at the last displayed point. The caller's xjust and yjust apply only when
        /// labelPosition is 0. Any other position uses fixed justification and an x offset.
        /// </summary>
        public void UpdateControlLimitLabel(PhysicalCoordinates ptransform, SPCControlPlotObjectData controllimitdata,
                                                 int xjust, int yjust)
        {
            if (controllimitdata.labelLimit)
            {
                StringLabel prilabel = controllimitdata.LineLabelObj;
                // The label's x is the stop of the x scale, so it sits at the right edge of the
                // plotting area whatever samples are shown.
                double labelpos = ptransform.ScaleStopX;
                // This offset is used only in the branch where labelPosition is not 0.
                double offsetpos = primaryChart.yAxis2.AxisMajorTickLength;
                int labeldecimalpos = controllimitdata.labelDecs;
                // A labelDecs of -1 picks the precision automatically: two more decimals than the
                // primary y axis labels. For example, axis labels with 1 decimal give a limit
                // label with 3 decimals.
                if (labeldecimalpos == -1)
                {
                    labeldecimalpos = primaryChart.yAxisLab.AxisLabelsDecimalPos + 2;
                }
                // Get the last point in the plot along the control limit axis
                int lastindex = System.Math.Min(chartData.CurrentNumberRecords - 1, chartData.datatableStopIndex - 1);
                // The index is the smaller of the last record and the last table column. For
                // example, 50 records with a stop index of 30 read index 29, and 20 records with
                // the same stop index read index 19. Reading the limit's own dataset there gives
                // the value at the rightmost displayed point.
                double labelycoordpos = ((SimpleDataset)controllimitdata.PlotEventSimpleDataset).GetYDataValue(lastindex);

                // Make the control limit label string
                string labelstring = ChartSupport.NumToString(labelycoordpos, 1, labeldecimalpos, "");
                // The text is the LimitString, an equals sign, then the formatted number. For
                // example, a LimitString of UCL gives "UCL=" followed by the value.
                labelstring = controllimitdata.LimitString + "=" + labelstring;

                // Draw the label
                if (controllimitdata.labelPosition == 0)
                {
                    // With labelPosition 0, the caller's justification is used unchanged, and the
                    // text is anchored at the limit's value on the right edge.
                    prilabel.InitChartText(ptransform, controllimitdata.labelFont, labelstring, labelpos, labelycoordpos, 1,
                                                    xjust, yjust, 0.0);
                    prilabel.ChartObjAttributes = controllimitdata.LabelAttrib;
                    // The vertical nudge from ControlLimitLabelNudge is applied only when yjust is
                    // 2. Other vertical justifications keep the text's own nudge.
                    if (yjust == 2)
                    {
                        prilabel.TextNudge.Y = controllimitdata.ControlLimitLabelNudge.Y;
                    }
                }
                else
                {
                    // For every labelPosition other than 0, the caller's justification is replaced
                    // by the fixed values 0 and 1.
                    xjust = 0;
                    yjust = 1;
                    prilabel.InitChartText(ptransform, controllimitdata.labelFont, labelstring, labelpos, labelycoordpos, 1,
                                                    xjust, yjust, 0.0);
                    prilabel.ChartObjAttributes = controllimitdata.LabelAttrib;
                    // The text moves along x by the major tick length of yAxis2 plus the
                    // configured X nudge.
                    prilabel.TextNudge.X = offsetpos + controllimitdata.ControlLimitLabelNudge.X;
                }
            }
            return;
        }

        // Sets the table background color for a sample that is in alarm
        protected void PreAdjustTextForAlarmEmphasis(int sampleindex, int mode)
        {
            // Black is only the starting value. It is replaced before use whenever the sample is
            // in alarm and has a plot object.
            Color alarmfgcolor = Colors.Black;
            int pri = chartData.primaryControlLimitAlarms[sampleindex];
            int sec = chartData.secondaryControlLimitAlarms[sampleindex];
            if ((pri != 0) || (sec != 0))
            {
                // When both arrays hold an alarm for this sample, the primary one wins.
                // PostAdjustTextForAlarmEmphasis uses the same order, so both look at the same
                // record.
                int alarmindex = 0;
                if (pri != 0)
                {
                    alarmindex = pri;
                }
                else if (sec != 0)
                {
                    alarmindex = sec;
                }
                // The nonzero alarm value is used directly as an index into controlLimitValues.
                SPCControlLimitRecord clr = (SPCControlLimitRecord)chartData.controlLimitValues[alarmindex];
                // Records with controlLimitType 0, or with no plot object data, get no emphasis
                // and save no table state. PostAdjustTextForAlarmEmphasis checks the same two
                // conditions before restoring.
                if (clr.controlLimitType != 0)
                {
                    SPCControlPlotObjectData pobjdata = clr.SPCPlotObjectData;
                    if (pobjdata != null)
                    {
                        alarmfgcolor = ((GraphObj)pobjdata.LinePlot).LineColor;
                        // The emphasis color ends up as the record's SymbolColor, since this
                        // assignment replaces the line color read just above.
                        alarmfgcolor = clr.SymbolColor;
                        // Save old table values
                        oldBGMode = chartTable.TableBackgroundMode;
                        oldBgColor1 = chartTable.BackgroundColor1;
                        oldBgColor2 = chartTable.BackgroundColor2;
                        switch (mode)
                        {
                            // Mode 2 fills only the cell boxes with BackgroundColor1 in the
                            // emphasis color and a line width of 1.
                            case 2:
                                chartTable.TableBackgroundMode = (int)SPCChartLibrary.SPC_BG_FILL_MODE.TABLE_BACKGROUND_BOXES_ONLY;
                                chartTable.BackgroundColor1 = alarmfgcolor;
                                chartTable.BackgroundLineWidth = 1;
                                break;

                            // Mode 3 puts the emphasis color in BackgroundColor2 instead and uses
                            // a line width of 2.
                            case 3:
                                chartTable.TableBackgroundMode = (int)SPCChartLibrary.SPC_BG_FILL_MODE.TABLE_BACKGROUND_BOXES_ONLY;
                                chartTable.BackgroundColor2 = alarmfgcolor;
                                chartTable.BackgroundLineWidth = 2;
                                break;

                            // Any other mode, including 1, leaves the table as it was. In mode 1,
                            // PostAdjustTextForAlarmEmphasis recolors the text instead.
                            default:
                                break;
                        }
                    }
                }
            }
            return;
        }

        // Sets the alarm status strings and colors of the alarm status labels for a sample.
        // Returns an index into the controlLimitValues for the control that has the alarm
        protected int CheckAlarmDisplayStatus(int sampleindex, NotesLabel prilabel, NotesLabel seclabel)
        {
            // These defaults are what a sample without alarms shows: a dash in each label on a
            // white background color.
            Color primcolor = Colors.White;
            Color secondcolor = Colors.White;
            string primarymessage = "-";
            string secondarymessage = "-";
            string statusstring = lowAlarmStatusString;
            int primalarmstatus;
            int secalarmstatus;
            int alarmindex = 0;

            // By default, the secondary alarm status string always reports
            // only the primary status
            if (seclabel == null)
            {
                statusstring = lowAlarmStatusString;
            }
            // Both arrays are indexed by sample index, so sampleindex must be a valid row in both.
            primalarmstatus = chartData.primaryControlLimitAlarms[sampleindex];
            secalarmstatus = chartData.secondaryControlLimitAlarms[sampleindex];
            if ((primalarmstatus != 0) || (secalarmstatus != 0))
            {
                SPCControlLimitRecord clr = (SPCControlLimitRecord)chartData.controlLimitValues[primalarmstatus];
                // For the main alarmlabel, if it is a primary alarm, store the name of the alarmed
                // limit and premarkstring for the table lower alarm display area
                if ((primalarmstatus != 0) && (prilabel != null))
                {
                    // LongString holds the full alarm notes text, built from the sample index, its
                    // time and the alarmed limit record. The alarm status tooltip registered by
                    // DisplayAlarmStatusValues can show this longer text.
                    prilabel.LongString = chartData.GetAlarmNotesString(sampleindex, chartData.GetTimeValue(sampleindex),
                                                                                                  clr);
                    statusstring = clr.alarmStatusRowString;
                    // An empty row string is replaced with a dash, so the cell never shows as
                    // blank.
                    if (statusstring == "")
                    {
                        statusstring = "-";
                    }
                }
                // For the secondary alarmlabel, if it is a secondary (displayed) alarm, store the name of the alarmed
                // limit and secondmarkstring for the table lower alarm display area
                if ((secalarmstatus != 0) && (seclabel != null))
                {
                    // The secondary label's notes text comes from the record named by the
                    // secondary alarm value.
                    seclabel.LongString = chartData.GetAlarmNotesString(sampleindex, chartData.GetTimeValue(sampleindex),
                                                                                                 (SPCControlLimitRecord)chartData.controlLimitValues[secalarmstatus]);
                    statusstring = clr.alarmStatusRowString;
                    if (statusstring == "")
                    {
                        statusstring = "-";
                    }
                }

                // The primary message is the primary chart prefix followed by the status string.
                // Its color is the alarmed limit's line color. It is set only when
                // IsPrimaryChartAlarm accepts the primary alarm value.
                if (chartData.IsPrimaryChartAlarm(primalarmstatus))
                {
                    primarymessage = primaryChartStatusString + statusstring;
                    primcolor = ((GraphObj)clr.spcPlotObjectData.LinePlot).LineColor;
                }

                // Set the second ShortString alarm to the secondary label if it is an alarm and the chart is displaying,
                // otherwise, set it to the same status as the primary
                if ((seclabel != null && secondaryChart.DisplayChart) && (chartData.IsSecondaryChartAlarm(secalarmstatus)))
                {
                    // The record is looked up again with the secondary alarm value, so the
                    // secondary message and color describe the secondary limit. This happens only
                    // when a secondary label is given and the secondary chart is displayed.
                    clr = (SPCControlLimitRecord)chartData.controlLimitValues[secalarmstatus];
                    statusstring = clr.alarmStatusRowString;
                    secondarymessage = secondaryChartStatusString + statusstring;
                    secondcolor = ((GraphObj)clr.spcPlotObjectData.LinePlot).LineColor;
                }
            }
            // prilabel is written here without a null check. Every caller must therefore pass a
            // primary label, while seclabel may be null.
            prilabel.ShortString = primarymessage;
            prilabel.TextBgColor = primcolor;
            // Text background mode is switched off on both labels. The colors stored in
            // TextBgColor are kept but not drawn as a background by this call.
            prilabel.TextBgMode = false;
            if (seclabel != null)
            {
                seclabel.ShortString = secondarymessage;
                seclabel.TextBgColor = secondcolor;
                seclabel.TextBgMode = false;
            }
            // The returned index prefers the primary alarm over the secondary one, and is 0 when
            // the sample has no alarm. DisplayAlarmStatusValues does not use this value.
            if (primalarmstatus != 0)
            {
                alarmindex = primalarmstatus;
            }
            else if (secalarmstatus != 0)
            {
                alarmindex = secalarmstatus;
            }
            return alarmindex;
        }

        // A per text value control that resets the graphics foreground and AlarmBGColor value if they
        // have been modified by a call to PreAdjustTextForAlarmEmphasis
        protected void PostAdjustTextForAlarmEmphasis(ChartLabel text, int sampleindex, int mode)
        {
            // The starting color is the label's current line color. It is replaced only when the
            // sample is in alarm and has a plot object.
            Color savecolor = ((GraphObj)text).LineColor;
            // The alarm lookup matches PreAdjustTextForAlarmEmphasis: primary first, then
            // secondary. The restore therefore runs only for samples whose table state was saved.
            int alarmindex = chartData.primaryControlLimitAlarms[sampleindex];
            if (alarmindex == 0)
            {
                alarmindex = chartData.secondaryControlLimitAlarms[sampleindex];
            }
            if (alarmindex != 0)
            {
                SPCControlLimitRecord clr = (SPCControlLimitRecord)chartData.controlLimitValues[alarmindex];
                SPCControlPlotObjectData pobjdata = clr.SPCPlotObjectData;
                if (clr.controlLimitType != 0)
                {
                    if (pobjdata != null)
                    {
                        savecolor = ((GraphObj)pobjdata.LinePlot).LineColor;
                        // In mode 1, the emphasis color for the text is the record's SymbolColor.
                        savecolor = clr.SymbolColor;
                        switch (mode)
                        {
                            // Mode 1 highlights only the text: the label's line color becomes the
                            // symbol color, and its background is turned off.
                            case 1:
                                ((GraphObj)text).LineColor = savecolor;
                                ((ChartText)text).TextBgMode = false;
                                break;

                            case 2:
                            case 3:
                                // Modes 2 and 3 put back the table state saved by
                                // PreAdjustTextForAlarmEmphasis, so the next cell starts from the
                                // normal background. The line width is set back to 1, not to a
                                // saved value.
                                chartTable.TableBackgroundMode = oldBGMode;
                                chartTable.BackgroundColor1 = oldBgColor1;
                                chartTable.BackgroundColor2 = oldBgColor2;
                                chartTable.BackgroundLineWidth = 1;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Adds one row per sample category: the category description, then that category's value
        /// for each displayed sample. The precision is chosen once. When DefectiveDecimalPrecision
        /// is -1, it comes from the first category's range statistic and is then used for every
        /// later category, because rounddigits is no longer -1.
        /// </summary>
        protected void DisplayCategoryValues()
        {
            if (chartData != null)
            {
                int rounddigits = chartData.DefectiveDecimalPrecision;
                int numberCategories = chartData.NumSampleCategories;
                string currentstring = "";
                for (int j = 0; j < numberCategories; j++)
                {
                    SPCSampledValueRecord svr = (SPCSampledValueRecord)chartData.sampledValues[j];
                    if (rounddigits == -1)
                    {
                        rounddigits = SPCControlChartData.CalcRangeBasedDecimalPos(svr.GetCalculatedValueStatistic((int)SPCChartLibrary.CALCULATED_STATISTIC_ID_TYPE.CALCULATED_STATISTIC_ID_RANGE));
                    }

                    // Display calculated value start descriptor
                    chartTable.IncrementRow(1);
                    // The category's ValueDescription becomes the row header in the first column.
                    currentstring = svr.ValueDescription;
                    StringLabel item = chartTable.AddStringItem(currentstring);
                    // Only the first category's header label is kept as the template for this row
                    // type.
                    if (j == 0)
                        tableTemplates[CATEGORY_VALUES_OPTION] = item;	// Defective Rate Row

                    // Display each batch number value on the same row
                    chartTable.CurrentColumnPosition = graphStartPosX;
                    // The loop covers the displayed window only: start index included, stop index
                    // excluded.
                    for (int t = chartData.datatableStartIndex; t < chartData.datatableStopIndex; t++)
                    {
                        // Set colored background if this is an alarm
                        PreAdjustTextForAlarmEmphasis(t, tableAlarmEmphasisMode);
                        ChartLabel ti = null;
                        // GetSampledValue takes the category index first and the sample index
                        // second.
                        ti = chartTable.AddNumericItem(chartData.GetSampledValue(j, t), rounddigits);

                        // Reset attributes to original values
                        PostAdjustTextForAlarmEmphasis(ti, t, tableAlarmEmphasisMode);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a single row showing, for each displayed sample, its entry from
        /// numberSamplesPerSubgroup.
        /// </summary>
        protected void DisplayTotalSamples()
        {
            if (chartData != null)
            {
                chartTable.IncrementRow(1);
                ChartLabel item = chartTable.AddStringItem(chartData.numberSamplesValueRowHeader);
                chartTable.CurrentColumnPosition = graphStartPosX;
                // The header label is stored as the template before the loop reuses the item
                // variable for the cells.
                tableTemplates[TOTAL_SAMPLES_VALUES_OPTION] = item;	// Total Sample Number Row

                // Want to display the number of samples in a subgroup, not the number of items that 
                // have been combined to form the sample (like groups within a sample).
                for (int j = chartData.datatableStartIndex; j < chartData.datatableStopIndex; j++)
                {
                    // Set colored background if this is an alarm
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    // The count is added as a calculated item, with no precision argument, unlike
                    // the category and calculated value rows.
                    item = chartTable.AddCalculatedItem(chartData.numberSamplesPerSubgroup[j]);

                    // Reset attributes to original values
                    PostAdjustTextForAlarmEmphasis(item, j, tableAlarmEmphasisMode);
                }
            }
        }

        /// <summary>
        /// Adds the time row: a header, then each displayed sample's time value. It follows the
        /// same alarm emphasis pattern as the other value rows.
        /// </summary>
        protected void DisplayTimeValues()
        {
            if (chartData != null)
            {
                chartTable.IncrementRow(1);
                ChartLabel item = chartTable.AddStringItem(chartData.timeValueRowHeader);
                tableTemplates[TIME_VALUES_OPTION] = item;	// Time Row

                // Display each time value on the same row
                // Coordinate grid column position
                chartTable.CurrentColumnPosition = graphStartPosX;
                for (int j = chartData.datatableStartIndex; j < chartData.datatableStopIndex; j++)
                {
                    // Set colored background if this is an alarm
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    // GetTimeValue gives the sample's timestamp, and AddTimeItem formats it as a
                    // table cell.
                    item = chartTable.AddTimeItem(chartData.GetTimeValue(j));

                    // Reset attributes to original values
                    PostAdjustTextForAlarmEmphasis(item, j, tableAlarmEmphasisMode);
                }
            }
        }

        /// <summary>
        /// Adds the alarm status row. Each displayed sample gets notes labels filled by
        /// CheckAlarmDisplayStatus. With two charts there are two half-width labels per sample, one
        /// each for the primary and secondary chart; otherwise there is one full-width label. When
        /// enabled, the labels are also registered with the alarm status tooltip.
        /// </summary>
        protected void DisplayAlarmStatusValues()
        {
            if (chartData != null)
            {
                // This row advances with an IncrementRow argument of 0, while the value rows above
                // pass 1.
                chartTable.IncrementRow(0);
                StringLabel item = chartTable.AddStringItem(chartData.alarmStatusValueRowHeader);
                tableTemplates[ALARM_STATUS_VALUES_OPTION] = item;	// Alarm Status Row
                                            // Display each time value on the same row

                if (spcChartNumberOfCharts == SPCChartLibrary.NUMBER_CHARTS_2)
                {
                    // With two charts, each column holds two labels of half the numeric spacing,
                    // and the row starts a quarter spacing further left. For example, with a
                    // spacing of 40, the row starts 10 units left of graphStartPosX and each label
                    // is 20 wide.
                    chartTable.CurrentColumnPosition = graphStartPosX - chartTable.NumericColumnSpacing / 4;
                }
                else
                {
                    chartTable.CurrentColumnPosition = graphStartPosX;
                }

                // Enable/Create alarm tooltips for each alarm entry
                if (enableAlarmStatusToolTip)
                {
                    // The tooltip object is created once and kept in chartData. On later draws,
                    // the same object is reattached to this chart and added as a mouse listener
                    // again.
                    if (chartData.AlarmStatusToolTips == null)
                    {
                        chartData.AlarmStatusToolTips = new AlarmStatusToolTip(this, System.Windows.Input.MouseButton.Left);
                    }
                    chartData.AlarmStatusToolTips.SetChartObjComponent(this);
                    MouseListeners.AddMouseListener(chartData.AlarmStatusToolTips);
                    // Clear list data every time display the table so
                    // we don't get duplicated list entries
                    chartData.AlarmStatusToolTips.AlarmList.Clear();
                }
                // The enable flag is passed on every draw, so turning the option off later
                // disables the existing tooltip object.
                chartData.AlarmStatusToolTips.SetEnable(enableAlarmStatusToolTip);
                for (int j = chartData.datatableStartIndex; j < chartData.datatableStopIndex; j++)
                {
                    // The table state is saved once per sample. The restore below may run twice in
                    // the two-chart case, and it puts back the same saved values each time.
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    if (spcChartNumberOfCharts == SPCChartLibrary.NUMBER_CHARTS_2)
                    {
                        // Both labels start as a dash with no long text. CheckAlarmDisplayStatus
                        // then overwrites them for alarmed samples.
                        NotesLabel priitem = chartTable.AddNotesItem("-", "", chartTable.NumericColumnSpacing / 2, 1);
                        NotesLabel secitem = chartTable.AddNotesItem("-", "", chartTable.NumericColumnSpacing / 2, 1);
                        CheckAlarmDisplayStatus(j, priitem, secitem);
                        PostAdjustTextForAlarmEmphasis(priitem, j, tableAlarmEmphasisMode);
                        PostAdjustTextForAlarmEmphasis(secitem, j, tableAlarmEmphasisMode);
                        if (enableAlarmStatusToolTip)
                        {
                            // Registering the labels lets the tooltip find the alarm notes stored
                            // in each label's LongString.
                            chartData.AlarmStatusToolTips.AddAlarmStatusObject(priitem);
                            chartData.AlarmStatusToolTips.AddAlarmStatusObject(secitem);
                        }
                    }
                    else
                    {
                        // With a single chart, only the primary label is made. Passing null for
                        // the secondary label makes CheckAlarmDisplayStatus skip all secondary
                        // handling.
                        NotesLabel priitem = chartTable.AddNotesItem("-", "", chartTable.NumericColumnSpacing, 1);
                        CheckAlarmDisplayStatus(j, priitem, null);
                        PostAdjustTextForAlarmEmphasis(priitem, j, tableAlarmEmphasisMode);
                        if (enableAlarmStatusToolTip)
                        {
                            chartData.AlarmStatusToolTips.AddAlarmStatusObject(priitem);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Adds the notes row. Each displayed sample shows a short yes or no marker, depending on
        /// whether it has notes text, and the full text is stored as the label's long string for
        /// the notes tooltip.
        /// </summary>
        private void DisplayNotesValues()
        {
            string longstring = "";
            string shortstring = "";
            if (chartData != null)
            {
                chartTable.IncrementRow(0);
                // The header text comes from chartData.NotesHeader.
                StringLabel item = chartTable.AddStringItem(chartData.NotesHeader);
                chartTable.CurrentColumnPosition = graphStartPosX;
                tableTemplates[NOTES_OPTION] = item;		// Notes Value Row

                if (enableNotesToolTip)
                {
                    if (chartData.NotesToolTips == null)
                    {
                        // As with alarm tooltips, the notes tooltip is created once and reused.
                        // Its list is cleared on every draw before the labels are added again.
                        chartData.NotesToolTips = new NotesToolTip(this, System.Windows.Input.MouseButton.Left);
                    }
                    chartData.NotesToolTips.SetChartObjComponent(this);
                    MouseListeners.AddMouseListener(chartData.NotesToolTips);
                    // Clear list data every time display the table so
                    // we don't get duplicated list entries
                    chartData.NotesToolTips.NotesList.Clear();
                    // The tooltip receives the notesString kept in chartData on each draw.
                    chartData.NotesToolTips.NotesString = chartData.notesString;
                }
                chartData.NotesToolTips.SetEnable(enableNotesToolTip);
                // Display each time value on the same row
                for (int j = chartData.datatableStartIndex; j < chartData.datatableStopIndex; j++)
                {
                    // A sample's notes text is its long string. Any text at all, even a single
                    // character, makes the cell show the yes marker.
                    longstring = chartData.GetNotesString(j);
                    if (longstring.Length > 0)
                    {
                        shortstring = NotesToolTip.DefaultShortStringYes;
                    }
                    else
                    {
                        shortstring = NotesToolTip.DefaultShortStringNo;
                    }
                    // The alarm emphasis applies to notes cells as well, so an alarmed sample is
                    // highlighted down every row of its column.
                    PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                    NotesLabel ni = chartTable.AddNotesItem(shortstring, longstring, chartTable.NumericColumnSpacing, 1);

                    // Reset attributes to original values
                    PostAdjustTextForAlarmEmphasis(ni, j, tableAlarmEmphasisMode);
                    // StringIndex records which sample this label belongs to, since the label
                    // itself holds only the two strings.
                    ni.StringIndex = j;

                    // Add each notes label object to notes tooltip table
                    if (enableNotesToolTip)
                    {
                        // Only labels added while the tooltip is enabled are registered. Disabled
                        // draws leave the cleared list empty.
                        chartData.NotesToolTips.AddNotesObject(ni);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row per calculated value record, with that record's value for each displayed
        /// sample. When CalculatedValueDecimalPrecision is -1, the precision is taken from the
        /// first record's range statistic and reused for the remaining records.
        /// </summary>
        private void DisplayCalculatedValues()
        {
            if (chartData != null)
            {
                int rounddigits = chartData.CalculatedValueDecimalPrecision;
                int i;
                for (i = 0; i < chartData.NumCalculatedValues; i++)
                {
                    // The record supplies the row header and, for the first record only, the
                    // statistic used to pick the precision.
                    SPCCalculatedValueRecord cvr = chartData.GetCalculatedValueRecord(i);
                    if (rounddigits == -1)
                    {
                        rounddigits = SPCControlChartData.CalcRangeBasedDecimalPos(cvr.GetCalculatedValueStatistic((int)SPCChartLibrary.CALCULATED_STATISTIC_ID_TYPE.CALCULATED_STATISTIC_ID_RANGE));
                    }

                    // Display calculated value start descriptor
                    chartTable.IncrementRow(1);
                    ChartLabel item = chartTable.AddStringItem(cvr.ValueDescription);
                    // Only the first calculated value row's header is stored as the template.
                    if (i == 0)
                        tableTemplates[CALCULATED_VALUES_OPTION] = item;	// Calculated Value #1 Row

                    // Display each batch number value on the same row
                    chartTable.CurrentColumnPosition = graphStartPosX;
                    for (int j = chartData.datatableStartIndex; j < chartData.datatableStopIndex; j++)
                    {
                        // Set colored background if this is an alarm
                        PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                        // GetCalculatedValue takes the record index first and the sample index
                        // second.
                        item = chartTable.AddCalculatedItem(chartData.GetCalculatedValue(i, j), rounddigits);

                        // Reset attributes to original values
                        PostAdjustTextForAlarmEmphasis(item, j, tableAlarmEmphasisMode);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row per process capability record, with that record's value for each displayed
        /// sample. A precision of -1 becomes a fixed 3 decimals rather than a value derived from
        /// the data.
        /// </summary>
        private void DisplayProcessCapabilityValues()
        {
            if (chartData != null)
            {
                int rounddigits = chartData.ProcessCapabilityDecimalPrecision;
                for (int i = 0; i < chartData.NumProcessCapabilityValues; i++)
                {
                    // The record provides the row header text through ValueDescription.
                    SPCProcessCapabilityRecord pvr = chartData.GetProcessCapabilityRecord(i);
                    if (rounddigits == -1)
                    {
                        rounddigits = 3;
                    }
                    // Display calculated value start descriptor
                    chartTable.IncrementRow(1);
                    ChartLabel item = chartTable.AddStringItem(pvr.ValueDescription);
                    if (i == 0)
                        tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION] = item;	// Process sigma #1 Row

                    // Display each batch number value on the same row
                    chartTable.CurrentColumnPosition = graphStartPosX;
                    for (int j = chartData.datatableStartIndex; j < chartData.datatableStopIndex; j++)
                    {
                        // Set colored background if this is an alarm
                        PreAdjustTextForAlarmEmphasis(j, tableAlarmEmphasisMode);
                        // GetProcessCapabilityValue takes the record index first and the sample
                        // index second.
                        item = chartTable.AddProcessCapabilityItem(chartData.GetProcessCapabilityValue(i, j), rounddigits);

                        // Reset attributes to original values
                        PostAdjustTextForAlarmEmphasis(item, j, tableAlarmEmphasisMode);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the header block of label and value strings at the top of the table, controlled
        /// by HeaderStringsLevel. Level 0 writes nothing. Level 1 writes title, part number and
        /// chart number, then a date row. Level 2 adds a part name and operation row and an
        /// operator and machine row before the date. Level 3 also adds specification limits, unit
        /// of measure, gage and zero equals.
        /// </summary>
        private void DisplayInputStringItems()
        {
            if (chartData != null)
            {
                if (HeaderStringsLevel >= 1)
                {
                    chartTable.IncrementRow(0);
                    // Each item is its header text joined directly to its value. The first item of
                    // each row gets twice the text column width.
                    StringLabel item = chartTable.AddStringItem(chartData.titleHeader + chartData.title, 2 * chartTable.TextColumnSpacing);
                    // Only the title label is stored as the template for the header block.
                    tableTemplates[INPUT_STRINGS_OPTION] = item;
                    chartTable.AddStringItem(chartData.partNumberHeader + chartData.partNumber);
                    chartTable.AddStringItem(chartData.chartNumberHeader + chartData.chartNumber);
                    if (HeaderStringsLevel >= 2)
                    {
                        chartTable.IncrementRow(0);
                        chartTable.AddStringItem(chartData.partNameHeader + chartData.partName, 2 * chartTable.TextColumnSpacing);
                        chartTable.AddStringItem(chartData.operationHeader + chartData.operation);
                        // At level 3, specification limits and unit of measure go on the same row
                        // as part name and operation.
                        if (HeaderStringsLevel == 3)
                        {
                            chartTable.AddStringItem(chartData.specificationLimitsHeader + chartData.specificationLimits);
                        }
                        if (HeaderStringsLevel == 3)
                        {
                            chartTable.AddStringItem(chartData.unitOfMeasureHeader + chartData.unitOfMeasure);
                        }
                        // This row holds operator and machine. At level 3 it also holds gage and
                        // zero equals.
                        chartTable.IncrementRow(0);
                        chartTable.AddStringItem(chartData.operatorHeader + chartData.theOperator, 2 * chartTable.TextColumnSpacing);
                        chartTable.AddStringItem(chartData.machineHeader + chartData.machine);
                        if (HeaderStringsLevel == 3)
                        {
                            chartTable.AddStringItem(chartData.gageHeader + chartData.gage);
                        }
                        if (HeaderStringsLevel == 3)
                        {
                            chartTable.AddStringItem(chartData.zeroEqualsHeader + chartData.zeroEquals);
                        }
                    }
                    // The date row is written at every level from 1 up, after all other header
                    // rows.
                    chartTable.IncrementRow(0);
                    chartTable.AddStringItem(chartData.dateHeader + chartData.dateString, 2 * chartTable.TextColumnSpacing);
                }
            }
        }

        /// <summary>
        /// Builds the frequency histogram beside the plot from the process variable values, with
        /// bins taken from the ticks of yAxis1. The histogram takes its y scale from the main
        /// plot's coordinates so its bars line up with the data. Its x scale is reversed, and its
        /// axes and titles are hidden. It returns early if chartobjects is null.
        /// </summary>
        private void InitializeFrequencyHistogram(SPCChartObjects chartobjects)
        {
            if (chartData != null)
            {
                int numdatapoints = chartData.CurrentNumberRecords;
                int numIntervals = 1;
                // Holds one value per current record. The histogram uses every record, not just
                // the displayed window.
                double[] histdata = new double[numdatapoints];
                if (chartobjects == null)
                {
                    return;
                }
                double intervalrange = chartobjects.yAxis1.AxisMax - chartobjects.yAxis1.AxisMin;
                double tickspacing = chartobjects.yAxis1.AxisTickSpace;
                // The number of bin edges is the axis range divided by the tick spacing,
                // truncated, plus one. For example, an axis from 0 to 10 with ticks of 2 gives 6
                // edges at 0, 2, 4, 6, 8 and 10. A range of 9 with ticks of 2 gives 5 edges,
                // ending at 8.
                numIntervals = (int)(intervalrange / tickspacing) + 1;
                double[] intervals = new double[numIntervals];
                // Set up histogram intervals
                for (int i = 0; i < numIntervals; i++)
                {
                    // Edge i is the axis minimum plus i tick spacings, so the edges match the tick
                    // marks of yAxis1.
                    intervals[i] = chartobjects.yAxis1.AxisMin + i * chartobjects.yAxis1.AxisTickSpace;
                }

                // Set up histogram data ordinate values to equal measurement values as this is a run chart
                PhysicalCoordinates ptransform = chartobjects.pPhysTransform1;
                for (int i = 0; i < numdatapoints; i++)
                {
                    // The Y of each point in the process variable dataset becomes one histogram
                    // value.
                    histdata[i] = chartobjects.processVariableData.plotEventSimpleDataset[i].Y;
                }
                double graphstop = chartobjects.histogramStartPos;
                // The histogram's other edge is graphStartPosX minus histogramOffset, but at least
                // 0.02 past histogramStartPos. For example, with a start of 0.05, graphStartPosX
                // 0.2 and offset 0.05, it is 0.15. With an offset of 0.2, it becomes max(0.07,
                // 0.0), which is 0.07.
                double graphstart = System.Math.Max(graphstop + 0.02, graphStartPosX - chartobjects.histogramOffset);
                Rectangle2D bordernc = ((WorkingCoordinates)chartobjects.pPhysTransform1).GraphBorderFrame;
                // Settings made before BuildChart shape how the chart is built. The axis, title
                // and tooltip changes after it act on the built chart objects.
                chartobjects.frequencyHistogramChart.ChartOrientation = (int)SPCChartLibrary.CHART_ORIENTATION.ORIENTATION_NORMAL;
                chartobjects.frequencyHistogramChart.InitFrequencyHistogram(intervals, histdata);
                chartobjects.frequencyHistogramChart.GraphBorder = new Rectangle2D(graphstop, bordernc.Y, graphstart, bordernc.Height);	// Draw histogram from right to the end of the data points
                chartobjects.frequencyHistogramChart.ResetOnDraw = false;
                chartobjects.frequencyHistogramChart.AutoNormalCurve = true;
                chartobjects.frequencyHistogramChart.BuildChart(this);
                // Both histogram axis titles, and its y axis and labels, are disabled. The main
                // plot's y axis serves for both.
                chartobjects.frequencyHistogramChart.YAxis.ChartObjEnable = SPCChartLibrary.BOOLEANFALSE;
                chartobjects.frequencyHistogramChart.YAxisLab.ChartObjEnable = SPCChartLibrary.BOOLEANFALSE;
                chartobjects.frequencyHistogramChart.YAxisTitle.ChartObjEnable = SPCChartLibrary.BOOLEANFALSE;
                chartobjects.frequencyHistogramChart.XAxisTitle.ChartObjEnable = SPCChartLibrary.BOOLEANFALSE;
                // Set histogram upper and lower y values to be the same as the control limits data
                chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStartY = ptransform.ScaleStartY;
                chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStopY = ptransform.ScaleStopY;
                // Invert the coordinate system along the x
                chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStartX = System.Math.Max(0.0, chartobjects.frequencyHistogramChart.CoordinateSystem.ScaleStartX);
                chartobjects.frequencyHistogramChart.CoordinateSystem.InvertScaleX();
                // The axes are recomputed after the scale changes. The x axis is placed at the
                // bottom of the shared y scale.
                chartobjects.frequencyHistogramChart.XAxis.CalcAutoAxis();
                chartobjects.frequencyHistogramChart.XAxis.AxisIntercept = ptransform.ScaleStartY;
                chartobjects.frequencyHistogramChart.YAxis.CalcAutoAxis();

                // Bar value labels, the main title, the background and data tooltips are all
                // turned off for the histogram.
                chartobjects.frequencyHistogramChart.FrequencyHistogramPlot.ShowDatapointValue = false;
                chartobjects.frequencyHistogramChart.MainTitle.ChartObjEnable = SPCChartLibrary.BOOLEANFALSE;
                chartobjects.frequencyHistogramChart.GraphBackground.ChartObjEnable = SPCChartLibrary.BOOLEANFALSE;
                chartobjects.frequencyHistogramChart.Datatooltip.SetEnable(false);
            }
            return;
        }
        /// <summary>
        /// Recalculates the control limits of the primary, secondary and third charts in that
        /// order, then calls AssignFirstControlLimits on the chart data. It does nothing when there
        /// is no chart data.
        /// </summary>
        public void AutoCalculateControlLimits()
        {
            if (chartData != null)
            {
                // Recalculate control limits
                AutoCalculatePrimaryControlLimits();
                AutoCalculateSecondaryControlLimits();
                AutoCalculateThirdControlLimits();
                chartData.AssignFirstControlLimits();
            }
            return;
        }

        //******************************************************************
        // Chart Calculations
        //******************************************************************

        // Calculates control limits from a batch of sample data, optionally setting
        // the limits and adding the samples to the chart.
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, DoubleArray2D data, DoubleArray limits)
        {
            // Runs the batch calculation only: setlimits and addnewsamples are both false, so no
            // limits are applied and no samples are added.
            CalculateControlLimitsFromBatch(timestamps, data, limits, false, false);
        }

        /// <summary>
        /// Runs the batch calculator over the two-dimensional data. When setlimits is true, the
        /// values in limits are applied. Samples are added only when setlimits and addnewsamples
        /// are both true. Row i of data is paired with timestamps[i], so data needs at least as
        /// many rows as there are timestamps.
        /// </summary>
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, DoubleArray2D data, DoubleArray limits, bool setlimits, bool addnewsamples)
        {
            if (chartData != null)
            {
                SPCChartBatchControlLimitCalculator chartcalc = new SPCChartBatchControlLimitCalculator(this);
                chartcalc.ProcessChartData(timestamps, data, limits);
                if (setlimits == true)
                {
                    // GetElements passes the limit values to SetControlLimitValues after
                    // ProcessChartData has run on the same array.
                    ChartData.SetControlLimitValues(limits.GetElements());

                    if (addnewsamples == true)
                    {
                        for (int i = 0; i < timestamps.Length; i++)
                        {
                            DoubleArray rowarray = data.GetRowObject(i);
                            ChartData.AddNewSampleRecord(timestamps[i], rowarray);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// List-based batch calculation that can also attach batch numbers and axis id strings.
        /// Unlike the other overloads, samples are added whenever addnewsamples is true, whether or
        /// not setlimits is.
        /// </summary>
        public void CalculateControlLimitsFromBatch(IntArray batchnumbers, TimeArray timestamps,
                                                               List<DoubleArray> data, StringArray idstrings,
                                                               DoubleArray limits, bool setlimits, bool addnewsamples)
        {
            bool numberoverloaded = false;
            bool idstringoverloaded = false;

            if (chartData != null)
            {
                SPCChartBatchControlLimitCalculator chartcalc = new SPCChartBatchControlLimitCalculator(this);
                chartcalc.ProcessChartData(timestamps, data, limits);

                // Batch numbers are used only when the array is not null and has exactly one entry
                // per timestamp. Otherwise each sample is added with its timestamp alone.
                if ((batchnumbers != null) && (batchnumbers.Length == timestamps.Length))
                {
                    numberoverloaded = true;
                }
                // Id strings follow the same rule: not null and the same length as timestamps.
                // Otherwise no axis strings are added.
                if ((idstrings != null) && (idstrings.Length == timestamps.Length))
                {
                    idstringoverloaded = true;
                }
                if (setlimits == true)
                {
                    ChartData.SetControlLimitValues(limits.GetElements());
                }

                if (addnewsamples == true)
                {
                    for (int i = 0; i < timestamps.Length; i++)
                    {
                        // data[i] is the sample row for timestamps[i]. The list must hold at least
                        // as many rows as there are timestamps.
                        DoubleArray rowarray = data[i];
                        if (numberoverloaded == true)
                        {
                            ChartData.AddNewSampleRecord(batchnumbers[i], timestamps[i],
                                                                                  rowarray);
                        }
                        else
                        {
                            ChartData.AddNewSampleRecord(timestamps[i], rowarray);
                        }
                        if (idstringoverloaded == true)
                        {
                            // Each id string is added straight after its sample record, keeping
                            // the strings in step with the samples.
                            ChartData.AddAxisUserDefinedString(idstrings[i]);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// List-based form that calculates only: no limits are applied and no samples are added.
        /// </summary>
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, List<DoubleArray> data, DoubleArray limits)
        {
            CalculateControlLimitsFromBatch(timestamps, data, limits, false, false);
        }

        /// <summary>
        /// Same as the two-dimensional form, but each sample row is taken from the list. Samples
        /// are added only when setlimits is also true.
        /// </summary>
        public void CalculateControlLimitsFromBatch(TimeArray timestamps, List<DoubleArray> data, DoubleArray limits, bool setlimits, bool addnewsamples)
        {
            if (chartData != null)
            {
                SPCChartBatchControlLimitCalculator chartcalc = new SPCChartBatchControlLimitCalculator(this);
                chartcalc.ProcessChartData(timestamps, data, limits);
                if (setlimits == true)
                {
                    ChartData.SetControlLimitValues(limits.GetElements());

                    if (addnewsamples == true)
                    {
                        for (int i = 0; i < timestamps.Length; i++)
                        {
                            // Row i of the list is paired with timestamps[i].
                            DoubleArray rowarray = data[i];
                            ChartData.AddNewSampleRecord(timestamps[i], rowarray);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Sets limit value according to list of computed limits value 
        /// </summary>
        private void AssignLimitValue(SPCControlPlotObjectData pobjdata, double target, double[] lcl, double[] ucl)
        {
            // lcl and ucl must hold at least three entries, for 1, 2 and 3 sigma. Index 0 is 1
            // sigma. The target takes the target value; specification limits keep their own
            // value, like unlisted limit types.
            // An attribute chart's lower limit at or below zero raises no alarms.
            switch (pobjdata.SPCControlLimitType)
            {
                // Assign the target, lower and upper control limit values by limit type
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LEFT_SPEC:			// LSL
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1:		// 1Sigma Lower Control Limit
                    pobjdata.LimitValue = lcl[0];
                    CheckAttributeLCLValueForZero(pobjdata.ControlLimitRecord, lcl[0]);
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL2:		// 2Sigma Lower Control Limit
                    pobjdata.LimitValue = lcl[1];
                    CheckAttributeLCLValueForZero(pobjdata.ControlLimitRecord, lcl[1]);
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL3:		// 3Sigma Lower Control Limit
                    pobjdata.LimitValue = lcl[2];
                    CheckAttributeLCLValueForZero(pobjdata.ControlLimitRecord, lcl[2]);
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_TARGET:	// Target
                    pobjdata.LimitValue = target;
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_UPPER_CONTROL1:		// 1Sigma Upper Control Limit
                    // The upper limits are assigned without the zero check that the lower limits
                    // go through.
                    pobjdata.LimitValue = ucl[0];
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_UPPER_CONTROL2:		// 2Sigma Upper Control Limit
                    pobjdata.LimitValue = ucl[1];
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_UPPER_CONTROL3:		// 3Sigma Upper Control Limit
                    pobjdata.LimitValue = ucl[2];
                    break;
                case (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_RIGHT_SPEC:			// USL
                    break;
                default:
                    break;
            }
        }

        // Returns true if the chart type uses a variable sample size
        public bool IsVariableSampleSizeControlChart()
        {
            // True only for the eight chart type codes tested here. Every other code gives false.
            bool returnvalue = false;
            if ((spcChartType == 6) ||
                            (spcChartType == 26) ||
                            (spcChartType == 28) ||
                            (spcChartType == 27) ||
                            (spcChartType == 10) ||
                            (spcChartType == 11) ||
                            (spcChartType == 13) ||
                            (spcChartType == 14))
            {
                returnvalue = true;
            }
            return returnvalue;
        }
        /// <summary>
        /// Static, so it can be called with a chart type code and no chart instance. It returns
        /// true only for codes 8 and 5.
        /// </summary>
        public static bool IsIndividualRangeChartType(int charttype)
        {
            bool returnvalue = false;
            if ((charttype == 8) ||
                (charttype == 5))
            {
                returnvalue = true;
            }
            return returnvalue;
        }

        // Validates the calculation of the input control limit attribute (poisson)
        public void CheckAttributeLCLValueForZero(SPCControlLimitRecord clr, double v)
        {
            // Inhibit control limit evaluation on attribute and defective charts if the lcl goes negative
            if ((spcChartType >= 20) &&
                (spcChartType <= 30) &&
                (v <= 0.0))
            {
                // Disable alarm status if LCL goes negative
                clr.AlarmEnable = false;
                // This method only switches both flags off. A later call with a positive value
                // does not turn them back on. For example, chart type 22 with v of -0.4 or exactly
                // 0.0 is disabled, while type 5 with v of -1 is left unchanged.
                clr.AlarmDisplay = false;
            }
            return;
        }

        /// <summary>
        /// Turn off lcl display if it is negative
        /// </summary>
        public void DisableAttributeLCLZero(double testvalue, bool letestmode)
        {
            // Compares the primary chart's one-sigma lower control limit with testvalue. With
            // letestmode true, a limit at or below testvalue hides the item; with it false, only a
            // limit strictly below does. For example, with testvalue 0, a limit of exactly 0 is
            // hidden only in the first mode. Any limit that passes is enabled again.
            if ((letestmode && (PrimaryChart.GetControlLimitData((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1)).ControlLimitRecord.ControlLimitValue <= testvalue)) || (!letestmode && (PrimaryChart.GetControlLimitData((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1)).ControlLimitRecord.ControlLimitValue < testvalue)))
            {
                PrimaryChart.EnableControlLimitItem((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1), false);
            }
            else
            {
                PrimaryChart.EnableControlLimitItem((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1), true);
            }
            return;
        }
        /// <summary>
        /// Applies the same test to the primary chart's one-sigma lower control limit. At or below
        /// testvalue with letestmode set, or strictly below without it, disables that item;
        /// otherwise it is enabled.
        /// </summary>
        public void DisableAttributeLCLZero(int cl, double testvalue, bool letestmode)
        {
            if ((letestmode && (PrimaryChart.GetControlLimitData((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1)).ControlLimitRecord.ControlLimitValue <= testvalue)) || (!letestmode && (PrimaryChart.GetControlLimitData((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1)).ControlLimitRecord.ControlLimitValue < testvalue)))
            {
                PrimaryChart.EnableControlLimitItem((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1), false);
            }
            else
            {
                PrimaryChart.EnableControlLimitItem((int)(SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1), true);
            }
            return;
        }
        #endregion Functions & Subroutines
    }
}
