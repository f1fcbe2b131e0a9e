using System;
using System.Collections;

using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Holds the data and statistics of one SPC chart: the sample records (time stamp, batch number,
    /// sample values, notes), the calculated values and process capability values worked out for
    /// each record, the control limit records with their alarm state per record, and the header
    /// strings shown in the chart table.
    /// </summary>
    public class SPCControlChartData
    {
        #region fields

        /// <summary>
        /// Chart type (1 mean-range, 2 median-range, 3 mean-sigma, 5 and 8 individual-range,
        /// 6 mean-sigma with variable sample size, 10 EWMA, 11 moving average, 12 CUSUM,
        /// 13 moving average / moving range, 14 moving average / moving sigma, 16 three-way,
        /// 21 to 30 attribute charts).
        /// </summary>
        internal int spcChartType = 1;
        internal int numCategories = 1;
        internal int numSamplesPerSubgroup = 1;
        internal int numRecordsPerChart = 17;
        internal double timeIncrementMinutes = 1.0;
        internal int currentNumberRecords = 0;

        // Sub group size of the record being added or evaluated, for the variable sample size charts.
        internal int sampleSubgroupSize_VSS = 1;
        internal int updateIndex = 0;

        internal int datatableStartIndex = 0;
        internal int datatableStopIndex = 0;
        internal ChartCalendar chartStartTime = new ChartCalendar();

        // One SPCSampledValueRecord per sample category.
        internal ArrayList sampledValues = new ArrayList();
        // One SPCCalculatedValueRecord per calculated value of the chart type.
        internal ArrayList calculatedValues = new ArrayList();
        // One SPCProcessCapabilityRecord per AddProcessCapabilityValue call.
        internal ArrayList processCapabilityValues = new ArrayList();
        // SPCControlLimitRecord list; index 0 is the primary centre line, which is also the "no alarm" entry.
        internal ArrayList controlLimitValues = new ArrayList();
        // One SPCChartForceAlarm per record.
        internal ArrayList controlLimitForcingValues = new ArrayList();

        // Per record values.
        internal ArrayList timeValues = new ArrayList();
        internal DoubleArray batchNumberValues = new DoubleArray();
        internal IntArray numberSamplesPerSubgroup = new IntArray();
        internal StringArray notesString = new StringArray();
        internal StringArray axisUserDefinedStrings = new StringArray();
        // Index into controlLimitValues of the limit in alarm, per record and chart; 0 means no alarm.
        internal IntArray primaryControlLimitAlarms = new IntArray();
        internal IntArray secondaryControlLimitAlarms = new IntArray();
        internal IntArray thirdControlLimitAlarms = new IntArray();

        internal int primaryCalculatedVariableIndex = 0;
        internal int secondaryCalculatedVariableIndex = 1;

        // Header strings.
        internal string title = "";
        internal string partNumber = "";
        internal string chartNumber = "";
        internal string partName = "";
        internal string operation = "";
        internal string theOperator = "";
        internal string machine = "";
        internal string gage = "";
        internal string unitOfMeasure = "";
        internal string zeroEquals = "";
        internal string dateString = "";
        internal string specificationLimits = "";
        internal string notesMessage = "";
        internal string notesHeader = "Notes";

        internal string titleHeader = "Title: ";
        internal string partNumberHeader = "Part No.: ";
        internal string chartNumberHeader = "Chart No.: ";
        internal string partNameHeader = "Part Name: ";
        internal string operationHeader = "Operation: ";
        internal string operatorHeader = "Operator: ";
        internal string machineHeader = "Machine: ";
        internal string gageHeader = "Gage: ";
        internal string unitOfMeasureHeader = "Units: ";
        internal string zeroEqualsHeader = "Zero Equals: ";
        internal string dateHeader = "Date: ";
        internal string specificationLimitsHeader = "Spec. Limits: ";

        // Row headers of the chart table.
        internal string timeValueRowHeader = "Time";
        internal string numberSamplesValueRowHeader = "No. Inspected";
        internal string alarmStatusValueRowHeader = "Alarm";

        internal static string defaultSampleRowHeaderPrefix = "Sample ";

        // Table precisions; -1 selects automatic precision.
        internal int calculatedValueDecimalPrecision = -1;
        internal int defectiveDecimalPrecision = -1;
        internal int processCapabilityDecimalPrecision = -1;

        // Process capability specification limits.
        internal double processCapabilityLSLValue = 0.0;
        internal double processCapabilityUSLValue = 1.0;

        // EWMA, MA and CUSUM settings.
        internal double ewma_Lambda = 0.2;
        internal double ewma_StartingValue = 1.0;
        internal bool ewma_UseSSLimits = true;
        internal double processMean = 10.0;
        internal double processSigma = 1.0;
        // Set when the user supplies the process mean or sigma; otherwise they are estimated from the data.
        private bool processMeanSet = false;
        private bool processSigmaSet = false;
        internal double cusumKValue = 0.5;
        internal double cusumHValue = 5.0;

        // Alarm handling.
        internal bool autoLogAlarmsAsNotes = false;
        internal bool alarmStateEventEnable = true;
        // Set by the first limit calculation; see AssignFirstControlLimits.
        private bool controlLimitsCalculated = false;
        internal double calculatedValue = 0.0;
        internal ChartCalendar timeStamp = new ChartCalendar();

        // Tooltip objects; made on first use.
        internal NotesToolTip notesToolTips = null;
        internal AlarmStatusToolTip alarmStatusToolTips = null;
        internal ColumnAlarmToolTip columnAlarmToolTips = null;

        // Spread used by the one-argument SimulateMeasurementRecord; set by the two-argument form.
        private double simulationSpread = -1.0;

        #endregion

        /// <summary>
        /// Raised when a control limit changes its alarm state while AlarmStateEventEnable is true.
        /// </summary>
        public event SPCControlLimitAlarmEventDelegate AlarmStateEventHandler;

        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="spcChartType">chart type</param>
        /// <param name="numcategories">number of sample categories (sample values per record)</param>
        /// <param name="numdatapointsinview">number of records shown in the chart at a time</param>
        /// <param name="numsamplespersubgroup">subgroup size</param>
        /// <param name="timeincrementminutes">time between records</param>
        public SPCControlChartData(int spcChartType, int numcategories, int numdatapointsinview, int numsamplespersubgroup, double timeincrementminutes)
        {
            this.spcChartType = spcChartType;
            numCategories = Math.Max(1, numcategories);
            numRecordsPerChart = numdatapointsinview;
            numSamplesPerSubgroup = Math.Max(1, numsamplespersubgroup);
            sampleSubgroupSize_VSS = numSamplesPerSubgroup;
            timeIncrementMinutes = timeincrementminutes;
            if (IsAttributeControlChart(spcChartType))
                defectiveDecimalPrecision = 0;
            for (int i = 0; i < numCategories; i++)
            {
                sampledValues.Add(new SPCSampledValueRecord(defaultSampleRowHeaderPrefix + (i + 1).ToString()));
            }
            InitCalculatedValues();
            InitControlLimits();
        }

        /// <summary>
        /// Makes the calculated value records of the chart type, in the order the chart value indices use.
        /// </summary>
        private void InitCalculatedValues()
        {
            switch (spcChartType)
            {
                case 1:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "Mean");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, "Range");
                    break;
                case 2:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEDIAN_CALC, "Median");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, "Range");
                    break;
                case 3:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "Mean");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC, "Sigma");
                    break;
                case 5:
                case 8:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_COPY_VALUE, "X");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_ABS_RANGE_CALC, "MR");
                    break;
                case 6:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC, "Mean");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC, "Sigma");
                    break;
                case 10:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_EWMA_CALC, "EWMA");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "Mean");
                    break;
                case 11:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MA_CALC, "MA");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "Mean");
                    break;
                case 12:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_CUSUM_CPLUS_CALC, "C+");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_CUSUM_CMINUS_CALC, "C-");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "Mean");
                    break;
                case 13:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MA_CALC, "MA");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MR_CALC, "MR");
                    break;
                case 14:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MA_CALC, "MA");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MS_CALC, "MS");
                    break;
                case 16:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "Mean");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_ABS_RANGE_CALC, "MR");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, "Range");
                    break;
                case 21:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_PERCENT_DEFECTIVE_PARTS_CALC, "% Defective");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTIVE_PARTS_CALC, "No. Defective");
                    break;
                case 22:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_CALC, "Fraction Defective");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTIVE_PARTS_CALC, "No. Defective");
                    break;
                case 23:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTIVE_PARTS_CALC, "No. Defective");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_CALC, "Fraction Defective");
                    break;
                case 24:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTS_CALC, "No. Defects");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTS_CALC, "Defects/Unit");
                    break;
                case 25:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTS_CALC, "Defects/Unit");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTS_CALC, "No. Defects");
                    break;
                case 26:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC, "Fraction Defective");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTIVE_PARTS_CALC, "No. Defective");
                    break;
                case 27:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC, "% Defective");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTIVE_PARTS_CALC, "No. Defective");
                    break;
                case 28:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTS_VSS_CALC, "Defects/Unit");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTS_CALC, "No. Defects");
                    break;
                case 30:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTS_CALC, "No. Defects");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_NUMBER_DEFECTS_PER_MILLION_CALC, "DPMO");
                    break;
                default:
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "Mean");
                    AddCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, "Range");
                    break;
            }
        }

        private void AddCalculatedValueRecord(int calctype, string description)
        {
            SPCCalculatedValueRecord cvr = new SPCCalculatedValueRecord(calctype, description);
            cvr.ewma_Lambda = ewma_Lambda;
            cvr.ewma_StartingValue = ewma_StartingValue;
            cvr.processMean = processMean;
            cvr.processSigma = processSigma;
            cvr.cusumKValue = cusumKValue;
            calculatedValues.Add(cvr);
        }

        /// <summary>
        /// Makes the standard control limit records: centre line, LCL and UCL of the primary chart
        /// (indices 0 to 2), of the secondary chart (3 to 5) and, for the three-way chart, of the
        /// third chart (6 to 8). Further limits are appended after them.
        /// </summary>
        private void InitControlLimits()
        {
            int numcharts = (spcChartType == QCSPCConstants.THREE_WAY_CHART) ? 3 : 2;
            for (int chartpos = 0; chartpos < numcharts; chartpos++)
            {
                int ci = Math.Min(chartpos, calculatedValues.Count - 1);
                string chartstr = (chartpos == 0) ? SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart) :
                    SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondarychart);
                for (int k = 0; k < 3; k++)
                {
                    SPCCalculatedValueRecord src = (SPCCalculatedValueRecord)calculatedValues[ci];
                    // The CUSUM lower limit tests the C- values.
                    if ((spcChartType == 12) && (chartpos == 0) && (k == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT))
                        src = (SPCCalculatedValueRecord)calculatedValues[1];
                    // The DPMO chart plots, and so tests, its second value.
                    if ((spcChartType == 30) && (chartpos == 0))
                        src = (SPCCalculatedValueRecord)calculatedValues[1];
                    string text = "";
                    string alarmtext = "";
                    switch (k)
                    {
                        case SPCControlLimitRecord.SPC_NOTA_LIMIT:
                            text = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.target);
                            break;
                        case SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT:
                            text = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lcl);
                            alarmtext = chartstr + " " + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lowAlarmStatus);
                            break;
                        case SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT:
                            text = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.ucl);
                            alarmtext = chartstr + " " + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.highAlarmStatus);
                            break;
                    }
                    SPCControlLimitRecord clr = new SPCControlLimitRecord(this, src, SPCControlLimitRecord.BASIC_RULES, k, k, 0.0, text, alarmtext);
                    clr.spcControlLimitIndex = controlLimitValues.Count;
                    controlLimitValues.Add(clr);
                }
            }
        }

        #endregion

        #region sample records

        /// <summary>
        /// Adds a new sample record; the batch number is the record index.
        /// </summary>
        public void AddNewSampleRecord(ChartCalendar timeval, DoubleArray dataarray)
        {
            AddSampleRecord(currentNumberRecords, timeval, dataarray, "");
        }

        /// <summary>
        /// Adds a new sample record with a batch number.
        /// </summary>
        public void AddNewSampleRecord(int k, ChartCalendar longtime, DoubleArray x_sample)
        {
            AddSampleRecord(k, longtime, x_sample, "");
        }

        /// <summary>
        /// Adds a new sample record with a notes string.
        /// </summary>
        public void AddNewSampleRecord(ChartCalendar currenttime, DoubleArray simdata, string notes)
        {
            AddSampleRecord(currentNumberRecords, currenttime, simdata, notes);
        }

        /// <summary>
        /// Stores the record, computes its calculated and process capability values and checks it
        /// against the control limits.
        /// </summary>
        private void AddSampleRecord(double batchnumber, ChartCalendar timeval, DoubleArray dataarray, string notes)
        {
            bool attribute = IsAttributeControlChart(spcChartType);
            DoubleArray categoryvalues = new DoubleArray();
            DoubleArray validvalues = new DoubleArray();
            for (int i = 0; i < numCategories; i++)
            {
                // Missing samples (short records of variable sample size charts) are kept as double.MaxValue.
                double v = (i < dataarray.Length) ? dataarray[i] : double.MaxValue;
                ((SPCSampledValueRecord)sampledValues[i]).SetSampledValue(v);
                categoryvalues.Add(v);
                if (IsGoodSample(v))
                    validvalues.Add(v);
            }

            int subgroupsize = validvalues.Length;
            if (attribute)
            {
                subgroupsize = IsVariableSampleSizeType(spcChartType) ? sampleSubgroupSize_VSS : numSamplesPerSubgroup;
            }
            numberSamplesPerSubgroup.Add(subgroupsize);

            for (int i = 0; i < calculatedValues.Count; i++)
            {
                SPCCalculatedValueRecord cvr = (SPCCalculatedValueRecord)calculatedValues[i];
                if (attribute)
                    cvr.SetCalculatedValue(categoryvalues, subgroupsize);
                else if ((spcChartType == 13) || (spcChartType == 14))
                    cvr.SetCalculatedValue(validvalues, validvalues.Length);   // moving range / sigma of the individual values
                else    // a record without valid samples keeps its double.MaxValue values, which stay invalid
                    cvr.SetCalculatedValue((validvalues.Length > 0) ? validvalues : categoryvalues);
            }

            ChartCalendar time = (timeval != null) ? timeval : new ChartCalendar();
            timeValues.Add(time);
            batchNumberValues.Add(batchnumber);
            notesString.Add(notes != null ? notes : "");
            controlLimitForcingValues.Add(new SPCChartForceAlarm());
            primaryControlLimitAlarms.Add(0);
            secondaryControlLimitAlarms.Add(0);
            thirdControlLimitAlarms.Add(0);
            currentNumberRecords++;
            timeStamp = time;
            // After the count, so that the total sigma of the P indices takes in this record too.
            for (int i = 0; i < processCapabilityValues.Count; i++)
            {
                ((SPCProcessCapabilityRecord)processCapabilityValues[i]).SetProcessCapabilityValue(validvalues);
            }

            CheckNewRecordAlarms(currentNumberRecords - 1);
        }

        /// <summary>
        /// Extends the limit histories by the new record and checks the record against every limit.
        /// </summary>
        private void CheckNewRecordAlarms(int index)
        {
            for (int i = 0; i < controlLimitValues.Count; i++)
            {
                SPCControlLimitRecord clr = (SPCControlLimitRecord)controlLimitValues[i];
                clr.AddControlLimitHistoryValue(clr.ControlLimitValue);
                if (!IsTestedLimit(clr, index))
                    continue;
                double value = clr.calculatedValueSrc.CalculatedValue;
                CheckRecordAlarm(clr, value, index);
                if (clr.AlarmState != clr.PrevAlarmState)
                {
                    calculatedValue = value;
                    RaiseAlarmStateEvent(clr);
                }
            }
        }

        /// <summary>
        /// Limits of a chart not shown (the unused secondary chart of attribute, EWMA, MA and CUSUM
        /// charts) and limits that are no alarm level are not tested; nor is the first moving range
        /// of an individual-range chart, which has no previous value.
        /// </summary>
        private bool IsTestedLimit(SPCControlLimitRecord clr, int index)
        {
            return (clr.controlLimitType > 0) && (clr.calculatedValueSrc != null) &&
                ((clr.spcChartObject == null) || clr.spcChartObject.DisplayChart) &&
                !(SPCChartBase.IsIndividualRangeChartType(spcChartType) && (index == 0));
        }

        private void CheckRecordAlarm(SPCControlLimitRecord clr, double value, int index)
        {
            if (clr.CheckAlarm(value, index))
            {
                RegisterAlarm(GetLimitChartPosition(clr), index, clr);
                if (autoLogAlarmsAsNotes)
                    AddAlarmToNotes(index, GetTimeValue(index), clr);
            }
        }

        /// <summary>
        /// Called after each limit calculation. The first one gives its limits to the records added
        /// before it, which were stored with the limits' initial values, and checks them again.
        /// The constant limit modes are left out: the calculation rewrites their history itself.
        /// </summary>
        internal void AssignFirstControlLimits()
        {
            if (controlLimitsCalculated)
                return;
            controlLimitsCalculated = true;
            ArrayList limits = new ArrayList();
            foreach (SPCControlLimitRecord clr in controlLimitValues)
            {
                if ((clr.spcPlotObjectData == null) || (clr.spcPlotObjectData.limitMode == QCSPCConstants.CONST1_CONTROLLIMIT) ||
                    (clr.spcPlotObjectData.limitMode == QCSPCConstants.CONST2_CONTROLLIMIT))
                    continue;
                limits.Add(clr);
                IntArray alarms = GetAlarmArray(GetLimitChartPosition(clr));
                for (int j = 0; j < currentNumberRecords; j++)
                    alarms[j] = 0;
            }
            for (int j = 0; j < currentNumberRecords; j++)
            {
                foreach (SPCControlLimitRecord clr in limits)
                {
                    clr.SetControlLimitHistoryValue(j, clr.ControlLimitValue);
                    if (IsTestedLimit(clr, j))
                        CheckRecordAlarm(clr, clr.calculatedValueSrc.CalculatedValues[j], j);
                }
            }
        }

        /// <summary>
        /// Stores the limit as the alarm of the record; a lower limit replaces a stored alarm only if its
        /// value is smaller, an upper limit only if it is larger.
        /// </summary>
        private void RegisterAlarm(int chartpos, int index, SPCControlLimitRecord clr)
        {
            IntArray alarms = GetAlarmArray(chartpos);
            int current = alarms[index];
            if (current == 0)
                alarms[index] = clr.spcControlLimitIndex;
            else if ((clr.ControlLimitType == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT) && (clr.ControlLimitValue < GetControlLimitValue(current)))
                alarms[index] = clr.spcControlLimitIndex;
            else if ((clr.ControlLimitType == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT) && (clr.ControlLimitValue > GetControlLimitValue(current)))
                alarms[index] = clr.spcControlLimitIndex;
        }

        /// <summary>
        /// Alarm array of a chart (0 primary, 1 secondary, 2 third).
        /// </summary>
        private IntArray GetAlarmArray(int chartpos)
        {
            if (chartpos == 1)
                return secondaryControlLimitAlarms;
            if (chartpos == 2)
                return thirdControlLimitAlarms;
            return primaryControlLimitAlarms;
        }

        private void RaiseAlarmStateEvent(SPCControlLimitRecord clr)
        {
            if (alarmStateEventEnable && (AlarmStateEventHandler != null))
                AlarmStateEventHandler(this, new SPCControlLimitAlarmArgs(this, clr));
        }

        /// <summary>
        /// Chart (0 primary, 1 secondary, 2 third) of a control limit record.
        /// </summary>
        private int GetLimitChartPosition(SPCControlLimitRecord clr)
        {
            if (clr.spcChartObject != null)
                return clr.spcChartObject.chartPosition;
            return Math.Min(2, clr.spcControlLimitIndex / 3);
        }

        private static bool IsGoodSample(double v)
        {
            return (v != double.MaxValue) && !double.IsNaN(v) && !double.IsInfinity(v);
        }

        /// <summary>
        /// Valid sample values of a record.
        /// </summary>
        private DoubleArray GetRecordValues(int index)
        {
            DoubleArray values = new DoubleArray();
            for (int i = 0; i < numCategories; i++)
            {
                double v = GetSampledValue(i, index);
                if (IsGoodSample(v))
                    values.Add(v);
            }
            return values;
        }

        /// <summary>
        /// Removes all records and clears the limit histories and alarms; the limit values are kept.
        /// </summary>
        public void ResetSPCChartData()
        {
            for (int i = 0; i < sampledValues.Count; i++)
                ((SPCSampledValueRecord)sampledValues[i]).Reset();
            for (int i = 0; i < calculatedValues.Count; i++)
                ((SPCCalculatedValueRecord)calculatedValues[i]).Reset();
            for (int i = 0; i < processCapabilityValues.Count; i++)
                ((SPCProcessCapabilityRecord)processCapabilityValues[i]).Reset();
            for (int i = 0; i < controlLimitValues.Count; i++)
            {
                SPCControlLimitRecord clr = (SPCControlLimitRecord)controlLimitValues[i];
                clr.Reset();
                clr.FinalizeAlarmState(false);
            }
            controlLimitForcingValues.Clear();
            timeValues.Clear();
            batchNumberValues.Clear();
            numberSamplesPerSubgroup.Clear();
            notesString.Clear();
            axisUserDefinedStrings.Clear();
            primaryControlLimitAlarms.Clear();
            secondaryControlLimitAlarms.Clear();
            thirdControlLimitAlarms.Clear();
            currentNumberRecords = 0;
            datatableStartIndex = 0;
            datatableStopIndex = 0;
            updateIndex = 0;
        }

        /// <summary>
        /// Adds a user string for the x-axis label of the next record.
        /// </summary>
        public void AddAxisUserDefinedString(string randstr)
        {
            axisUserDefinedStrings.Add(randstr);
        }

        /// <summary>
        /// Sample value of category i in record index (double.MaxValue for a missing sample).
        /// </summary>
        public double GetSampledValue(int i, int index)
        {
            return ((SPCSampledValueRecord)sampledValues[i]).sampledValues[index];
        }

        /// <summary>
        /// True if category i of record j holds a usable sample.
        /// </summary>
        public bool IsSampledValueValid(int i, int j)
        {
            if ((i < 0) || (i >= sampledValues.Count) || (j < 0) || (j >= currentNumberRecords))
                return false;
            return IsGoodSample(GetSampledValue(i, j));
        }

        /// <summary>
        /// Calculated value i of record index.
        /// </summary>
        public double GetCalculatedValue(int i, int index)
        {
            return ((SPCCalculatedValueRecord)calculatedValues[i]).calculatedValues[index];
        }

        /// <summary>
        /// Calculated value record i.
        /// </summary>
        public SPCCalculatedValueRecord GetCalculatedValueRecord(int i)
        {
            return (SPCCalculatedValueRecord)calculatedValues[i];
        }

        /// <summary>
        /// Process capability value i of record index.
        /// </summary>
        public double GetProcessCapabilityValue(int i, int index)
        {
            return ((SPCProcessCapabilityRecord)processCapabilityValues[i]).currentValues[index];
        }

        /// <summary>
        /// Process capability record i.
        /// </summary>
        public SPCProcessCapabilityRecord GetProcessCapabilityRecord(int i)
        {
            return (SPCProcessCapabilityRecord)processCapabilityValues[i];
        }

        /// <summary>
        /// Keeps a process capability value (SPCProcessCapabilityRecord.SPC_CP_CALC ... SPC_PPK_CALC)
        /// for every record, using ProcessCapabilityLSLValue and ProcessCapabilityUSLValue.
        /// </summary>
        public void AddProcessCapabilityValue(int pctype)
        {
            string description = "";
            if ((pctype >= 0) && (pctype < SPCProcessCapabilityRecord.DefaultProcessCapabilityStrings.Length))
                description = SPCProcessCapabilityRecord.DefaultProcessCapabilityStrings[pctype];
            SPCProcessCapabilityRecord pcr = new SPCProcessCapabilityRecord(this, processCapabilityLSLValue, processCapabilityUSLValue,
                pctype, numSamplesPerSubgroup, description);
            // Records already present are added so the capability history lines up with the records.
            for (int j = 0; j < currentNumberRecords; j++)
                pcr.SetProcessCapabilityValue(GetRecordValues(j));
            processCapabilityValues.Add(pcr);
        }

        /// <summary>
        /// Batch number of record i.
        /// </summary>
        public double GetBatchNumberValue(int i)
        {
            return batchNumberValues[i];
        }

        /// <summary>
        /// Time stamp of record index; a new ChartCalendar when there is no such record.
        /// </summary>
        public ChartCalendar GetTimeValue(int closestpointindex)
        {
            if ((closestpointindex >= 0) && (closestpointindex < timeValues.Count))
                return (ChartCalendar)timeValues[closestpointindex];
            return new ChartCalendar();
        }

        /// <summary>
        /// Standard deviation of all valid sample values of all records.
        /// </summary>
        public double GetTotalSampleSigma()
        {
            DoubleArray all = new DoubleArray();
            for (int j = 0; j < currentNumberRecords; j++)
            {
                DoubleArray values = GetRecordValues(j);
                for (int i = 0; i < values.Length; i++)
                    all.Add(values[i]);
            }
            if (all.Length < 2)
                return 0.0;
            return SPCArrayStatistics.GetStandardDeviation(all);
        }

        /// <summary>
        /// Changes the description (table row header) of sample category i.
        /// </summary>
        public void SetSampleRowHeaderString(int i, string s)
        {
            ((SPCSampledValueRecord)sampledValues[i]).ValueDescription = s;
        }

        /// <summary>
        /// Axis title for a chart plotting calculated values (source 1) or sample values.
        /// </summary>
        public string GetYAxisTitle(int chartValueSource, int chartValueIndex)
        {
            string s = "";
            if (chartValueSource == 1)
            {
                if ((chartValueIndex >= 0) && (chartValueIndex < calculatedValues.Count))
                    s = ((SPCCalculatedValueRecord)calculatedValues[chartValueIndex]).ValueDescription;
            }
            else
            {
                if ((chartValueIndex >= 0) && (chartValueIndex < sampledValues.Count))
                    s = ((SPCSampledValueRecord)sampledValues[chartValueIndex]).ValueDescription;
            }
            return s;
        }

        /// <summary>
        /// True for the attribute chart types (20 and above).
        /// </summary>
        public bool IsAttributeControlChart(int charttype)
        {
            return charttype >= 20;
        }

        private static bool IsVariableSampleSizeType(int charttype)
        {
            return (charttype == 6) || (charttype == 26) || (charttype == 27) || (charttype == 28);
        }

        /// <summary>
        /// Decimal places for values whose spread is range: two significant places for the range.
        /// </summary>
        public static int CalcRangeBasedDecimalPos(double range)
        {
            range = Math.Abs(range);
            if ((range <= 0.0) || double.IsNaN(range) || double.IsInfinity(range))
                return 2;
            int pos = 2 - (int)Math.Floor(Math.Log10(range));
            return Math.Max(0, Math.Min(8, pos));
        }

        #endregion

        #region notes

        /// <summary>
        /// Notes of record index.
        /// </summary>
        public string GetNotesString(int index)
        {
            if ((index >= 0) && (index < notesString.Length) && (notesString[index] != null))
                return notesString[index];
            return "";
        }

        /// <summary>
        /// Adds text to the notes of the latest record; with append false the text replaces the notes.
        /// </summary>
        public void AppendNotesString(string tempString, bool append)
        {
            int index = notesString.Length - 1;
            if (index < 0)
                return;
            if (append)
                notesString[index] = GetNotesString(index) + tempString;
            else
                notesString[index] = tempString;
        }

        /// <summary>
        /// Alarm text of a record: time, alarm message, limit value and calculated value.
        /// </summary>
        public string GetAlarmNotesString(int sampleindex, ChartCalendar timestamp, SPCControlLimitRecord clr)
        {
            double value = 0.0;
            if ((clr.calculatedValueSrc != null) && (sampleindex >= 0) && (sampleindex < clr.calculatedValueSrc.calculatedValues.Length))
                value = clr.calculatedValueSrc.calculatedValues[sampleindex];
            else if ((sampleindex >= 0) && (sampleindex < currentNumberRecords))
                value = GetCalculatedValue(primaryCalculatedVariableIndex, sampleindex);
            string timestr = (timestamp != null) ? timestamp.ToString() : "";
            return timestr + " " + clr.AlarmMessage + " = " + clr.GetControlLimitValue(sampleindex).ToString() +
                " Value = " + value.ToString();
        }

        /// <summary>
        /// Adds the alarm text of the limit to the notes of record j, once.
        /// </summary>
        public void AddAlarmToNotes(int j, ChartCalendar timestamp, SPCControlLimitRecord limits)
        {
            if ((j < 0) || (j >= notesString.Length))
                return;
            string alarmstr = GetAlarmNotesString(j, timestamp, limits);
            string notes = GetNotesString(j);
            if (notes.Contains(alarmstr))
                return;
            notesString[j] = (notes.Length > 0) ? notes + "\n" + alarmstr : alarmstr;
        }

        #endregion

        #region control limits

        /// <summary>
        /// Sets the control limit values in the order of the control limit records (primary centre
        /// line, LCL, UCL, secondary centre line, LCL, UCL, ...).
        /// </summary>
        public void SetControlLimitValues(double[] controllimits)
        {
            for (int i = 0; (i < controllimits.Length) && (i < controlLimitValues.Count); i++)
                SetControlLimitValue(i, controllimits[i]);
        }

        /// <summary>
        /// Sets the labels of the control limits, in the same order as SetControlLimitValues.
        /// </summary>
        public void SetControlLimitStrings(string[] controllabels)
        {
            for (int i = 0; (i < controllabels.Length) && (i < controlLimitValues.Count); i++)
                ((SPCControlLimitRecord)controlLimitValues[i]).ControlLimitText = controllabels[i];
        }

        /// <summary>
        /// Sets one control limit value, for the current value and every record already in the history.
        /// </summary>
        public void SetControlLimitValue(int spcControlLimitIndex, double value)
        {
            SPCControlLimitRecord clr = (SPCControlLimitRecord)controlLimitValues[spcControlLimitIndex];
            clr.SetControlLimitValue(value);
            for (int j = 0; j < clr.controlLimitValues.Length; j++)
                clr.SetControlLimitHistoryValue(j, value);
        }

        /// <summary>
        /// Current value of control limit index.
        /// </summary>
        public double GetControlLimitValue(int spcControlLimitIndex)
        {
            return ((SPCControlLimitRecord)controlLimitValues[spcControlLimitIndex]).ControlLimitValue;
        }

        /// <summary>
        /// Current values of all control limits.
        /// </summary>
        public DoubleArray GetControlLimitValues()
        {
            DoubleArray values = new DoubleArray();
            for (int i = 0; i < controlLimitValues.Count; i++)
                values.Add(GetControlLimitValue(i));
            return values;
        }

        /// <summary>
        /// Control limit record i.
        /// </summary>
        public SPCControlLimitRecord GetControlLimitRecord(int i)
        {
            return (SPCControlLimitRecord)controlLimitValues[i];
        }

        /// <summary>
        /// Sets the limits of one chart (0 primary, 1 secondary, 2 third) from a mean and sigma: each
        /// limit goes to mean + (its signed sigma number) * sigma. Spread charts and attribute charts
        /// keep their limits at zero or above.
        /// </summary>
        public void UpdateControlLimitsUsingMeanAndSigma(int chart, double mean, double sigma)
        {
            bool nonnegative = (chart > 0) || IsAttributeControlChart(spcChartType);
            for (int i = 0; i < controlLimitValues.Count; i++)
            {
                SPCControlLimitRecord clr = (SPCControlLimitRecord)controlLimitValues[i];
                if (GetLimitChartPosition(clr) != chart)
                    continue;
                double value = mean + clr.limitSigmaNum * sigma;
                if (nonnegative && (spcChartType != 12))
                    value = Math.Max(0.0, value);
                clr.centerlineValue = mean;
                SetControlLimitValue(i, value);
            }
        }

        /// <summary>
        /// Centre line and the 1, 2 and 3 sigma lower and upper limits of the primary chart, computed
        /// from the data for the chart type; the third level is defaultControlLimitSigma sigma.
        /// </summary>
        public void GetPrimaryControlLimits(int chartValueIndex, int chartValueIndex1, double defaultControlLimitSigma,
            ref double centerlineValue, double[] limitValues, double[] limitSigma)
        {
            double spread = 0.0;
            CalculateLimitStatistics(0, chartValueIndex, chartValueIndex1, ref centerlineValue, ref spread);
            CalculateLimits(0, centerlineValue, spread, defaultControlLimitSigma, numSamplesPerSubgroup, -1, limitValues, limitSigma);
        }

        /// <summary>
        /// Primary chart limits for one record of a chart whose limits change per record (variable
        /// sample size, EWMA, moving average). With calcstats true the centre line and spread
        /// (limitSigma1) are computed from the data; otherwise the values passed in are used.
        /// limitSigma2 returns the one sigma distance at this record. The record is UpdateIndex.
        /// </summary>
        public void GetPrimaryControlLimits_VSS(int chartValueIndex, int chartValueIndex1, double defaultControlLimitSigma,
            ref double centerlineValue, ref double limitSigma1, ref double limitSigma2, double[] limitValues, double[] limitSigma,
            int samplesize, bool calcstats)
        {
            if (calcstats)
                CalculateLimitStatistics(0, chartValueIndex, chartValueIndex1, ref centerlineValue, ref limitSigma1);
            CalculateLimits(0, centerlineValue, limitSigma1, defaultControlLimitSigma, samplesize, updateIndex, limitValues, limitSigma);
            limitSigma2 = limitSigma[0] - centerlineValue;
        }

        /// <summary>
        /// Centre line and the 1, 2 and 3 sigma lower and upper limits of the secondary chart.
        /// </summary>
        public void GetSecondaryControlLimits(int chartValueIndex, int chartValueIndex1, double defaultControlLimitSigma,
            ref double controlLimit, double[] controlLimit2, double[] controlLimit3)
        {
            double spread = 0.0;
            CalculateLimitStatistics(1, chartValueIndex1, chartValueIndex, ref controlLimit, ref spread);
            CalculateLimits(1, controlLimit, spread, defaultControlLimitSigma, numSamplesPerSubgroup, -1, controlLimit2, controlLimit3);
        }

        /// <summary>
        /// Secondary chart limits for one record (see GetPrimaryControlLimits_VSS); d2 carries the
        /// spread, d3 returns the one sigma distance at this record.
        /// </summary>
        public void GetSecondaryControlLimits_VSS(int chartValueIndex, int chartValueIndex1, double defaultControlLimitSigma,
            ref double controlLimit, ref double d2, ref double d3, double[] controlLimit2, double[] controlLimit3,
            int samplesize, bool calcstats)
        {
            if (calcstats)
                CalculateLimitStatistics(1, chartValueIndex1, chartValueIndex, ref controlLimit, ref d2);
            CalculateLimits(1, controlLimit, d2, defaultControlLimitSigma, samplesize, updateIndex, controlLimit2, controlLimit3);
            d3 = controlLimit3[0] - controlLimit;
        }

        /// <summary>
        /// Centre line and the 1, 2 and 3 sigma lower and upper limits of the third chart.
        /// </summary>
        public void GetThirdControlLimits(int chartValueIndex, int chartValueIndex1, int chartValueIndex2, double defaultControlLimitSigma,
            ref double controlLimit, double[] controlLimit2, double[] controlLimit3)
        {
            double spread = 0.0;
            CalculateLimitStatistics(2, chartValueIndex2, chartValueIndex1, ref controlLimit, ref spread);
            CalculateLimits(2, controlLimit, spread, defaultControlLimitSigma, numSamplesPerSubgroup, -1, controlLimit2, controlLimit3);
        }

        /// <summary>
        /// History statistic of calculated value ci over its valid values; 0 without values.
        /// </summary>
        private double GetStatistic(int ci, int stattype)
        {
            if ((ci < 0) || (ci >= calculatedValues.Count))
                return 0.0;
            SPCCalculatedValueRecord cvr = (SPCCalculatedValueRecord)calculatedValues[ci];
            int numvalid = 0;
            for (int i = 0; i < cvr.validValueFlags.Length; i++)
                if (cvr.validValueFlags[i])
                    numvalid++;
            if ((numvalid == 0) || ((stattype == SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC) && (numvalid < 2)))
                return 0.0;
            double result = cvr.GetCalculatedValueStatistic(stattype);
            if (double.IsNaN(result) || double.IsInfinity(result))
                result = 0.0;
            return result;
        }

        /// <summary>
        /// Mean of the subgroup means of all records.
        /// </summary>
        private double GetGrandMean()
        {
            double sum = 0.0;
            int count = 0;
            for (int j = 0; j < currentNumberRecords; j++)
            {
                DoubleArray values = GetRecordValues(j);
                if (values.Length > 0)
                {
                    sum += SPCArrayStatistics.GetMean(values);
                    count++;
                }
            }
            return (count > 0) ? sum / count : 0.0;
        }

        /// <summary>
        /// Process sigma estimated from the data: mean subgroup range / d2, or for single samples
        /// the mean moving range / d2(2).
        /// </summary>
        private double EstimateProcessSigma()
        {
            double sum = 0.0;
            int count = 0;
            if (numCategories > 1)
            {
                for (int j = 0; j < currentNumberRecords; j++)
                {
                    DoubleArray values = GetRecordValues(j);
                    if (values.Length > 1)
                    {
                        sum += SPCArrayStatistics.GetRange(values) / SPCControlParameters.GetSPCControlParameter(values.Length, SPCControlParameters.SPC_d2);
                        count++;
                    }
                }
            }
            else
            {
                for (int j = 1; j < currentNumberRecords; j++)
                {
                    double v0 = GetSampledValue(0, j - 1);
                    double v1 = GetSampledValue(0, j);
                    if (IsGoodSample(v0) && IsGoodSample(v1))
                    {
                        sum += Math.Abs(v1 - v0) / SPCControlParameters.GetSPCControlParameter(2, SPCControlParameters.SPC_d2);
                        count++;
                    }
                }
            }
            return (count > 0) ? sum / count : 0.0;
        }

        /// <summary>
        /// Centre line and spread statistic of a chart: ci is the value the chart plots, cs the value
        /// holding the spread (the range, sigma or moving range record).
        /// </summary>
        private void CalculateLimitStatistics(int chartpos, int ci, int cs, ref double center, ref double spread)
        {
            int type = spcChartType;
            if (chartpos == 0)
            {
                switch (type)
                {
                    case 1:
                    case 2:
                    case 3:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        // The median chart factors of SPCControlParameters apply to the median range.
                        spread = GetStatistic(cs, (type == 2) ? SPCCalculatedValueRecord.SPC_MEDIAN_CALC : SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        break;
                    case 6:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC);
                        spread = GetStatistic(cs, SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC);
                        break;
                    case 5:
                    case 16:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        spread = GetStatistic(cs, SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC);
                        break;
                    case 8:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        spread = GetStatistic(ci, SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC);
                        break;
                    case 10:
                    case 11:
                    case 13:
                    case 14:
                        center = processMeanSet ? processMean : GetGrandMean();
                        spread = processSigmaSet ? processSigma : EstimateProcessSigma();
                        break;
                    case 12:
                        center = processMean;
                        spread = cusumHValue;
                        break;
                    case 26:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC);
                        spread = 0.0;
                        break;
                    case 27:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC);
                        spread = 0.0;
                        break;
                    case 28:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_FRACTION_DEFECTS_VSS_CALC);
                        spread = 0.0;
                        break;
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 30:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        spread = 0.0;
                        break;
                    default:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        spread = GetStatistic(ci, SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC);
                        break;
                }
            }
            else
            {
                switch (type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 13:
                    case 14:
                        center = GetStatistic(ci, (type == 2) ? SPCCalculatedValueRecord.SPC_MEDIAN_CALC : SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        spread = center;
                        break;
                    case 6:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC);
                        spread = center;
                        break;
                    case 5:
                    case 8:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC);
                        spread = center;
                        break;
                    case 16:
                        if (chartpos == 1)
                            center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC);
                        else
                            center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        spread = center;
                        break;
                    default:
                        center = GetStatistic(ci, SPCCalculatedValueRecord.SPC_MEAN_CALC);
                        spread = GetStatistic(ci, SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC);
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the lower and upper limits at 1 sigma, 2 sigma and sigmaLevel sigma, using the
        /// SPC factor formulas of SPCControlParameters for the chart type. index is the record for
        /// limits that change per record, -1 for the steady state limits.
        /// </summary>
        private void CalculateLimits(int chartpos, double center, double spread, double sigmaLevel, int samplesize, int index,
            double[] lcl, double[] ucl)
        {
            int n = Math.Max(1, samplesize);
            int type = spcChartType;
            int w = 5;
            if ((primaryCalculatedVariableIndex < calculatedValues.Count))
                w = Math.Max(1, ((SPCCalculatedValueRecord)calculatedValues[primaryCalculatedVariableIndex]).MA_w);
            int weff = ((index < 0) || ewma_UseSSLimits) ? w : Math.Max(1, Math.Min(index + 1, w));
            for (int k = 0; k < 3; k++)
            {
                double cl = (k == 2) ? sigmaLevel : k + 1;
                double lo = center - cl * spread;
                double hi = center + cl * spread;
                if (chartpos == 0)
                {
                    switch (type)
                    {
                        case 1:
                            lo = SPCControlParameters.XBarRangeCalculateXBarLCL(n, center, spread, cl);
                            hi = SPCControlParameters.XBarRangeCalculateXBarUCL(n, center, spread, cl);
                            break;
                        case 2:
                            lo = SPCControlParameters.MedianRangeCalculateMedianLCL(n, center, spread, cl);
                            hi = SPCControlParameters.MedianRangeCalculateMedianUCL(n, center, spread, cl);
                            break;
                        case 3:
                        case 6:
                            lo = SPCControlParameters.XBarSigmaCalculateXBarLCL(n, center, spread, cl);
                            hi = SPCControlParameters.XBarSigmaCalculateXBarUCL(n, center, spread, cl);
                            break;
                        case 5:
                        case 16:
                            lo = SPCControlParameters.IndividualRangeCalculateXBarLCL(1, center, spread, cl);
                            hi = SPCControlParameters.IndividualRangeCalculateXBarUCL(1, center, spread, cl);
                            break;
                        case 10:
                            if ((index < 0) || ewma_UseSSLimits)
                            {
                                lo = SPCControlParameters.EWMASSCalculateLCL(n, center, spread, cl, ewma_Lambda);
                                hi = SPCControlParameters.EWMASSCalculateUCL(n, center, spread, cl, ewma_Lambda);
                            }
                            else
                            {
                                lo = SPCControlParameters.EWMACalculateLCL(n, center, spread, cl, ewma_Lambda, index);
                                hi = SPCControlParameters.EWMACalculateUCL(n, center, spread, cl, ewma_Lambda, index);
                            }
                            break;
                        case 11:
                        case 13:
                        case 14:
                            lo = SPCControlParameters.MASSCalculateLCL(n, center, spread, cl, weff);
                            hi = SPCControlParameters.MASSCalculateUCL(n, center, spread, cl, weff);
                            break;
                        case 12:
                            hi = spread * (k + 1) / 3.0;
                            lo = -hi;
                            break;
                        case 21:
                        case 27:
                            lo = SPCControlParameters.PercentDefectivePartsCalculateLCL(n, center, cl);
                            hi = SPCControlParameters.PercentDefectivePartsCalculateUCL(n, center, cl);
                            break;
                        case 22:
                        case 26:
                            lo = SPCControlParameters.FractionDefectivePartsCalculateLCL(n, center, cl);
                            hi = SPCControlParameters.FractionDefectivePartsCalculateUCL(n, center, cl);
                            break;
                        case 23:
                            lo = SPCControlParameters.NumberDefectivePartsCalculateLCL(n, center, cl);
                            hi = SPCControlParameters.NumberDefectivePartsCalculateUCL(n, center, cl);
                            break;
                        case 24:
                            lo = SPCControlParameters.NumberDefectsCalculateLCL(center, cl);
                            hi = SPCControlParameters.NumberDefectsCalculateUCL(center, cl);
                            break;
                        case 25:
                        case 28:
                            lo = SPCControlParameters.NumberDefectsPerUnitCalculateLCL(n, center, cl);
                            hi = SPCControlParameters.NumberDefectsPerUnitCalculateUCL(n, center, cl);
                            break;
                        case 30:
                            lo = SPCControlParameters.NumberDefectsPerMillionCalculateLCL(n, center, cl);
                            hi = SPCControlParameters.NumberDefectsPerMillionCalculateUCL(n, center, cl);
                            break;
                    }
                }
                else
                {
                    switch (type)
                    {
                        case 1:
                            lo = SPCControlParameters.XBarRangeCalculateRangeLCL(n, center, cl);
                            hi = SPCControlParameters.XBarRangeCalculateRangeUCL(n, center, cl);
                            break;
                        case 2:
                            lo = SPCControlParameters.MedianRangeCalculateRangeLCL(n, center, cl);
                            hi = SPCControlParameters.MedianRangeCalculateRangeUCL(n, center, cl);
                            break;
                        case 3:
                        case 6:
                            lo = SPCControlParameters.XBarSigmaCalculateSigmaLCL(n, center, cl);
                            hi = SPCControlParameters.XBarSigmaCalculateSigmaUCL(n, center, cl);
                            break;
                        case 5:
                        case 8:
                            lo = SPCControlParameters.IndividualRangeCalculateRangeLCL(1, center, cl);
                            hi = SPCControlParameters.IndividualRangeCalculateRangeUCL(1, center, cl);
                            break;
                        case 13:
                            lo = SPCControlParameters.MovingRangeCalculateRangeLCL(Math.Max(2, weff), center, cl);
                            hi = SPCControlParameters.MovingRangeCalculateRangeUCL(Math.Max(2, weff), center, cl);
                            break;
                        case 14:
                            lo = SPCControlParameters.MovingSigmaCalculateSigmaLCL(Math.Max(2, weff), center, cl);
                            hi = SPCControlParameters.MovingSigmaCalculateSigmaUCL(Math.Max(2, weff), center, cl);
                            break;
                        case 16:
                            if (chartpos == 1)
                            {
                                lo = SPCControlParameters.IndividualRangeCalculateRangeLCL(1, center, cl);
                                hi = SPCControlParameters.IndividualRangeCalculateRangeUCL(1, center, cl);
                            }
                            else
                            {
                                lo = SPCControlParameters.XBarRangeCalculateRangeLCL(n, center, cl);
                                hi = SPCControlParameters.XBarRangeCalculateRangeUCL(n, center, cl);
                            }
                            break;
                    }
                }
                lcl[k] = lo;
                ucl[k] = hi;
            }
        }

        #endregion

        #region alarms

        /// <summary>
        /// True if the alarm index names a limit of the primary chart.
        /// </summary>
        public bool IsPrimaryChartAlarm(int primalarmstatus)
        {
            if ((primalarmstatus <= 0) || (primalarmstatus >= controlLimitValues.Count))
                return false;
            return GetLimitChartPosition((SPCControlLimitRecord)controlLimitValues[primalarmstatus]) == 0;
        }

        /// <summary>
        /// True if the alarm index names a limit of the secondary chart.
        /// </summary>
        public bool IsSecondaryChartAlarm(int secalarmstatus)
        {
            if ((secalarmstatus <= 0) || (secalarmstatus >= controlLimitValues.Count))
                return false;
            return GetLimitChartPosition((SPCControlLimitRecord)controlLimitValues[secalarmstatus]) == 1;
        }

        /// <summary>
        /// Raises the alarm event for a table column the user clicked.
        /// </summary>
        public void OnColumnAlarmToolTipEvent(SPCControlLimitRecord clRecord, int calculatedValueIndex)
        {
            if ((clRecord.calculatedValueSrc != null) && (calculatedValueIndex >= 0) &&
                (calculatedValueIndex < clRecord.calculatedValueSrc.calculatedValues.Length))
                calculatedValue = clRecord.calculatedValueSrc.calculatedValues[calculatedValueIndex];
            timeStamp = GetTimeValue(calculatedValueIndex);
            RaiseAlarmStateEvent(clRecord);
        }

        #endregion

        #region simulation

        private static double GetNormalRandom(double mean, double sigma)
        {
            return ChartSupport.GetNormalDeviate(mean, sigma);
        }

        /// <summary>
        /// Simulated measurements for one record, normally distributed around mean; range is the
        /// expected subgroup range (the sigma is range / d2).
        /// </summary>
        public DoubleArray SimulateMeasurementRecord(double mean, double range)
        {
            simulationSpread = range;
            double sigma = range / SPCControlParameters.GetSPCControlParameter(Math.Max(2, numCategories), SPCControlParameters.SPC_d2);
            DoubleArray result = new DoubleArray();
            for (int i = 0; i < numCategories; i++)
                result.Add(GetNormalRandom(mean, sigma));
            return result;
        }

        /// <summary>
        /// Simulated measurements for one record with the spread of the last two-argument call, or a
        /// tenth of the mean.
        /// </summary>
        public DoubleArray SimulateMeasurementRecord(int mean)
        {
            double range = (simulationSpread >= 0.0) ? simulationSpread : Math.Abs(mean) / 10.0;
            return SimulateMeasurementRecord(mean, range);
        }

        /// <summary>
        /// Simulated defect counts for one record of an attribute chart around the expected count
        /// mean. For the defective-part charts the last category holds the number of defective
        /// parts; for the variable sample size charts the record gets its own subgroup size
        /// (sampleSubgroupSize_VSS) and the counts are scaled to it.
        /// </summary>
        public DoubleArray SimulateDefectRecord(double mean, int charttype)
        {
            bool defectiveparts = (charttype == 21) || (charttype == 22) || (charttype == 23) || (charttype == 26) || (charttype == 27);
            double expected = mean;
            int size = numSamplesPerSubgroup;
            if (IsVariableSampleSizeType(charttype))
            {
                size = Math.Max(1, (int)Math.Round(numSamplesPerSubgroup * (0.5 + 0.5 * ChartSupport.GetRandomDouble())));
                sampleSubgroupSize_VSS = size;
                expected = mean * size / numSamplesPerSubgroup;
            }
            int total = (int)Math.Round(GetNormalRandom(expected, Math.Sqrt(Math.Max(expected, 0.0))));
            total = Math.Max(0, total);
            DoubleArray result = new DoubleArray(numCategories);
            int numkinds = numCategories;
            if (defectiveparts)
            {
                total = Math.Min(total, size);
                result[numCategories - 1] = total;
                numkinds = Math.Max(1, numCategories - 1);
            }
            if (!defectiveparts || (numCategories > 1))
            {
                // Each defect (or defective part) is given to one defect kind.
                for (int i = 0; i < total; i++)
                {
                    int kind = Math.Min(numkinds - 1, (int)(ChartSupport.GetRandomDouble() * numkinds));
                    result[kind] = result[kind] + 1;
                }
            }
            return result;
        }

        #endregion

        #region properties

        /// <summary>Chart type.</summary>
        public int SPCChartType
        {
            get { return spcChartType; }
            set { spcChartType = value; }
        }

        /// <summary>Number of records shown in the chart at a time.</summary>
        public int NumRecordsPerChart
        {
            get { return numRecordsPerChart; }
            set { numRecordsPerChart = value; }
        }

        /// <summary>Number of records.</summary>
        public int CurrentNumberRecords
        {
            get { return currentNumberRecords; }
        }

        /// <summary>Number of sample categories (sample values per record).</summary>
        public int NumSampleCategories
        {
            get { return numCategories; }
        }

        /// <summary>Number of calculated values per record.</summary>
        public int NumCalculatedValues
        {
            get { return calculatedValues.Count; }
        }

        /// <summary>Number of process capability values per record.</summary>
        public int NumProcessCapabilityValues
        {
            get { return processCapabilityValues.Count; }
        }

        /// <summary>Subgroup size.</summary>
        public int SampleSubgroupSize
        {
            get { return numSamplesPerSubgroup; }
            set { numSamplesPerSubgroup = Math.Max(1, value); }
        }

        /// <summary>Record whose limits the _VSS limit methods compute.</summary>
        public int UpdateIndex
        {
            get { return updateIndex; }
            set { updateIndex = value; }
        }

        /// <summary>The control limit records.</summary>
        public ArrayList ControlLimitValues
        {
            get { return controlLimitValues; }
            set { controlLimitValues = value; }
        }

        /// <summary>The alarm forcing (SPCChartForceAlarm) of each record.</summary>
        public ArrayList ControlLimitForcingValues
        {
            get { return controlLimitForcingValues; }
            set { controlLimitForcingValues = value; }
        }

        /// <summary>Calculated value that raised the last alarm event.</summary>
        public double CalculatedValue
        {
            get { return calculatedValue; }
            set { calculatedValue = value; }
        }

        /// <summary>Time stamp of the record that raised the last alarm event.</summary>
        public ChartCalendar TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        /// <summary>Enables AlarmStateEventHandler.</summary>
        public bool AlarmStateEventEnable
        {
            get { return alarmStateEventEnable; }
            set { alarmStateEventEnable = value; }
        }

        /// <summary>Notes tooltip of the chart table.</summary>
        public NotesToolTip NotesToolTips
        {
            get
            {
                if (notesToolTips == null)
                    notesToolTips = new NotesToolTip();
                return notesToolTips;
            }
            set { notesToolTips = value; }
        }

        /// <summary>Alarm status tooltip of the chart table.</summary>
        public AlarmStatusToolTip AlarmStatusToolTips
        {
            get
            {
                if (alarmStatusToolTips == null)
                    alarmStatusToolTips = new AlarmStatusToolTip();
                return alarmStatusToolTips;
            }
            set { alarmStatusToolTips = value; }
        }

        /// <summary>Column alarm tooltip of the chart table.</summary>
        public ColumnAlarmToolTip ColumnAlarmToolTips
        {
            get
            {
                if (columnAlarmToolTips == null)
                    columnAlarmToolTips = new ColumnAlarmToolTip();
                return columnAlarmToolTips;
            }
            set { columnAlarmToolTips = value; }
        }

        /// <summary>Decimal places of the calculated values in the table; -1 automatic.</summary>
        public int CalculatedValueDecimalPrecision
        {
            get { return calculatedValueDecimalPrecision; }
            set { calculatedValueDecimalPrecision = value; }
        }

        /// <summary>Decimal places of the sample values in the table; -1 automatic.</summary>
        public int DefectiveDecimalPrecision
        {
            get { return defectiveDecimalPrecision; }
            set { defectiveDecimalPrecision = value; }
        }

        /// <summary>Decimal places of the process capability values in the table; -1 automatic.</summary>
        public int ProcessCapabilityDecimalPrecision
        {
            get { return processCapabilityDecimalPrecision; }
            set { processCapabilityDecimalPrecision = value; }
        }

        /// <summary>Lower specification limit for the process capability values.</summary>
        public double ProcessCapabilityLSLValue
        {
            get { return processCapabilityLSLValue; }
            set
            {
                processCapabilityLSLValue = value;
                for (int i = 0; i < processCapabilityValues.Count; i++)
                    ((SPCProcessCapabilityRecord)processCapabilityValues[i]).LSLValue = value;
            }
        }

        /// <summary>Upper specification limit for the process capability values.</summary>
        public double ProcessCapabilityUSLValue
        {
            get { return processCapabilityUSLValue; }
            set
            {
                processCapabilityUSLValue = value;
                for (int i = 0; i < processCapabilityValues.Count; i++)
                    ((SPCProcessCapabilityRecord)processCapabilityValues[i]).USLValue = value;
            }
        }

        /// <summary>EWMA weight of the newest subgroup.</summary>
        public double EWMA_Lambda
        {
            get { return ewma_Lambda; }
            set
            {
                ewma_Lambda = value;
                for (int i = 0; i < calculatedValues.Count; i++)
                    ((SPCCalculatedValueRecord)calculatedValues[i]).EWMA_Lambda = value;
            }
        }

        /// <summary>EWMA value before the first subgroup.</summary>
        public double EWMA_StartingValue
        {
            get { return ewma_StartingValue; }
            set
            {
                ewma_StartingValue = value;
                for (int i = 0; i < calculatedValues.Count; i++)
                    ((SPCCalculatedValueRecord)calculatedValues[i]).EWMA_StartingValue = value;
            }
        }

        /// <summary>True for the steady state EWMA and moving average limits, false for limits per record.</summary>
        public bool EWMA_UseSSLimits
        {
            get { return ewma_UseSSLimits; }
            set { ewma_UseSSLimits = value; }
        }

        /// <summary>Process mean for the EWMA, moving average and CUSUM charts.</summary>
        public double ProcessMean
        {
            get { return processMean; }
            set
            {
                processMean = value;
                processMeanSet = true;
                for (int i = 0; i < calculatedValues.Count; i++)
                    ((SPCCalculatedValueRecord)calculatedValues[i]).processMean = value;
            }
        }

        /// <summary>Process sigma for the EWMA and moving average charts.</summary>
        public double ProcessSigma
        {
            get { return processSigma; }
            set
            {
                processSigma = value;
                processSigmaSet = true;
                for (int i = 0; i < calculatedValues.Count; i++)
                    ((SPCCalculatedValueRecord)calculatedValues[i]).processSigma = value;
            }
        }

        /// <summary>Prefix of the default sample row headers ("Sample 1", "Sample 2", ...).</summary>
        public static string DefaultSampleRowHeaderPrefix
        {
            get { return defaultSampleRowHeaderPrefix; }
            set { defaultSampleRowHeaderPrefix = value; }
        }

        /// <summary>Title of the chart.</summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>Part number.</summary>
        public string PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

        /// <summary>Chart number.</summary>
        public string ChartNumber
        {
            get { return chartNumber; }
            set { chartNumber = value; }
        }

        /// <summary>Part name.</summary>
        public string PartName
        {
            get { return partName; }
            set { partName = value; }
        }

        /// <summary>Operation.</summary>
        public string Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        /// <summary>Operator.</summary>
        public string TheOperator
        {
            get { return theOperator; }
            set { theOperator = value; }
        }

        /// <summary>Machine.</summary>
        public string Machine
        {
            get { return machine; }
            set { machine = value; }
        }

        /// <summary>Gage.</summary>
        public string Gage
        {
            get { return gage; }
            set { gage = value; }
        }

        /// <summary>Unit of measure.</summary>
        public string UnitOfMeasure
        {
            get { return unitOfMeasure; }
            set { unitOfMeasure = value; }
        }

        /// <summary>What a zero value means.</summary>
        public string ZeroEquals
        {
            get { return zeroEquals; }
            set { zeroEquals = value; }
        }

        /// <summary>Date string of the header.</summary>
        public string DateString
        {
            get { return dateString; }
            set { dateString = value; }
        }

        /// <summary>Specification limits string of the header.</summary>
        public string SpecificationLimits
        {
            get { return specificationLimits; }
            set { specificationLimits = value; }
        }

        /// <summary>Notes message.</summary>
        public string NotesMessage
        {
            get { return notesMessage; }
            set { notesMessage = value; }
        }

        /// <summary>Row header of the notes row and title of the notes tooltip.</summary>
        public string NotesHeader
        {
            get { return notesHeader; }
            set { notesHeader = value; }
        }

        #endregion
    }
}
