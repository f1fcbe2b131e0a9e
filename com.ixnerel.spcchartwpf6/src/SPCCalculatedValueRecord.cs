/*
 * Computes one statistical process control (SPC) statistic per incoming subgroup and keeps the
 * running history of those results for charting. A caller picks a calculation code, then passes
 * each subgroup's samples to SetCalculatedValue. That method branches on the code, appends the
 * result with a true validity flag, and keeps the subgroup so the next range step can use it; the
 * EWMA and CUSUM steps chain from the previous result. The stored results, their flags and, for
 * the variable-subgroup-size codes, the subgroup sizes form matched histories. Reset clears them,
 * Delete trims the newest entry, and GetCalculatedValueStatistic summarizes only the valid points.
 * Process-capability records route their calculation and their getters through a linked
 * SPCProcessCapabilityRecord.
 */
using System;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Holds the calculation code, its tuning parameters and every result computed so far, so one
    /// instance tracks one statistic over time; Copy and Clone carry all of it over, with the
    /// process-capability link shared rather than cloned.
    /// </summary>
    public class SPCCalculatedValueRecord : ChartObj
    {

        /// <summary>
        /// These codes select the branch taken in every switch below; SPC_CUSTOM_CALC computes
        /// nothing, so SetCalculatedValue stores 0 for it.
        /// </summary>
        public const int SPC_CUSTOM_CALC 		= 0;
        public const int SPC_SUM_CALC 			= 11;
        public const int SPC_MEAN_CALC 			= 12;
		public const int SPC_MEDIAN_CALC 		= 13;
		public const int SPC_RANGE_CALC 		= 14;
		public const int SPC_STD_DEVIATION_CALC = 15;
		public const int SPC_VARIANCE_CALC 		= 16;
		public const int SPC_MIN_CALC 			= 17;
		public const int SPC_MAX_CALC 			= 18;
		/// <summary>
		/// The codes with VSS in their name also append the subgroup size to samplesPerGroup when a
		/// value is set, and CalculateHistoryStatistic later uses those sizes as weights.
		/// </summary>
		public const int SPC_MEAN_VSS_CALC 		= 19;
		public const int SPC_STD_DEVIATION_VSS_CALC = 20;
        public const int SPC_EWMA_CALC              = 21;
        public const int SPC_MA_CALC              = 22;
        public const int SPC_CUSUM_CPLUS_CALC      = 23;
        public const int SPC_CUSUM_CMINUS_CALC      = 24;
        public const int SPC_MEAN_ABS_RANGE_CALC     = 25;
        public const int SPC_INDIVIDUAL_COPY_VALUE   = 30;
        public const int SPC_INDIVIDUAL_RANGE_CALC   = 31;
        public const int SPC_INDIVIDUAL_ABS_RANGE_CALC = 32;
        public const int SPC_PERCENT_DEFECTIVE_PARTS_CALC = 33;
        public const int SPC_FRACTION_DEFECTIVE_PARTS_CALC = 34;
        public const int SPC_TOTAL_DEFECTIVE_PARTS_CALC = 35;
        public const int SPC_PERCENT_DEFECTS_CALC = 36;
        public const int SPC_FRACTION_DEFECTS_CALC = 37;
        public const int SPC_TOTAL_DEFECTS_CALC      = 38;
        public const int SPC_MEAN_N_MINUS_1_CALC      = 39;
        public const int SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC = 40;
        public const int SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC = 41;
        public const int SPC_FRACTION_DEFECTS_VSS_CALC = 42;
        public const int SPC_NUMBER_DEFECTS_PER_MILLION_CALC = 43;        		
        public const int SPC_MR_CALC 		    = 50;
        public const int SPC_MS_CALC 		    = 51;
        public const int SPC_RANGE_VSS_CALC 		    = 53;
        public const int SPC_PROCESS_CAPABILITY_CALC  = 54;             
        /// <summary>
        /// A label given by the constructors and exposed through ValueDescription; no calculation
        /// reads it.
        /// </summary>
        internal String valueDescription = "";
        internal int calculationType = SPC_MEAN_CALC;      //! Indicates the type of statistic that will be calculated.
        /// <summary>
        /// Null until the first SetCalculatedValue and again after Reset. The individual range and
        /// mean absolute range branches read it as the previous subgroup, so null means there is
        /// nothing to subtract yet.
        /// </summary>
        internal DoubleArray mostRecentSampledValues;	//! Array holding the most recently entered and valid sample values.
        internal DoubleArray calculatedValues = new DoubleArray();	//! Array holding calculated statistic result for the most recently entered and valid sample values.
        /// <summary>
        /// Only the VSS codes append here, so for other codes this stays shorter than
        /// calculatedValues, often empty.
        /// </summary>
        internal IntArray samplesPerGroup = new IntArray();	//! Samples per subgroup/group.  Used for subgroup statistics where each subgroup can have a different number of samples.
        /// <summary>
        /// Kept index-for-index with calculatedValues: every append of a value also appends true
        /// here, and Delete removes both at the same index.
        /// </summary>
        internal BoolArray validValueFlags = new BoolArray();	//! Flag indicating if the sample or subgroup is valid.  When false the sample or subgroup would not be displayed on the chart and would not be used to calculate the revised control limit parameters, such as the mean or standard deviation
        internal double ewma_Lambda = 0.2;     //! Forgetting factor for EWMA calculation.
        internal double ewma_StartingValue = 1;    //! Starting point for the  EWMA calculation when there are no averages in the history buffer.
        /// <summary>
        /// Besides the SPC_MA_CALC window, this also caps mrBuffer for SPC_MR_CALC and SPC_MS_CALC;
        /// each add trims at most one oldest entry.
        /// </summary>
        internal int ma_w = 5;	//! Time window for calculating averaging data
        internal DoubleArray maBuffer = new DoubleArray();	//! Time history buffer for holding data for calculating moving
        /// <summary>
        /// Shared by SPC_MR_CALC and SPC_MS_CALC; it holds the per-subgroup ranges, standard
        /// deviations or first samples fed in before the window statistic is taken.
        /// </summary>
        internal DoubleArray mrBuffer = new DoubleArray();	//! Time history buffer for holding data for calculating moving
        /// <summary>
        /// The previous result: the EWMA and CUSUM branches read it before it is overwritten, so it
        /// is the state that links one subgroup to the next.
        /// </summary>
        internal double calculatedValue;	//! Value of most recent statistic calculation
        internal double cusumKValue = .5; //! Slack value for CUSUM calculation.
        internal double processMean = 10;	//! Target process mean used with CUSUM and other SPC statistics
        internal double processSigma = 1;	//! Target process standard deviation used with CUSUM and other SPC statistics
        internal int defectOpportunitiesPerUnit = 1;	//! Used to calculate number of defects per million for when there are more than one defect opportunities per unit or sample.
        /// <summary>
        /// When this is not null, the process-capability branch and the CalculatedValue and
        /// CalculatedValues getters read from this record instead of the local values.
        /// </summary>
        internal SPCProcessCapabilityRecord processCapabilitySrc = null;
        
        //! Constructor 
        public SPCCalculatedValueRecord(SPCProcessCapabilityRecord src, String description)
        {
            // Links both ways: the capability record gets a back-reference to this wrapper, so src
            // must not be null, or the assignment to src.calculatedValueWrapper throws.
            calculationType = SPCCalculatedValueRecord.SPC_PROCESS_CAPABILITY_CALC;
            processCapabilitySrc= src;
            src.calculatedValueWrapper = this;
            valueDescription = description;
        }
        
        /// <summary>
        /// Any calctype outside the codes above reaches the default branch, so every value set
        /// afterwards is 0.
        /// </summary>
        public SPCCalculatedValueRecord(int calctype, String description)
        {
            calculationType = calctype;
            valueDescription = description;
        }

        /// <summary>
        /// Keeps the field defaults: mean calculation, empty histories and no capability link.
        /// Clone relies on this before calling Copy.
        /// </summary>
        public SPCCalculatedValueRecord()
        {
        }

        // Copy
        public void Copy(SPCCalculatedValueRecord source)
        {
            // A null source leaves this record unchanged. Each array is replaced by its Clone
            // result, while processCapabilitySrc is assigned as a reference, so both records point
            // to the same capability record.
            if (source != null)
            {
                valueDescription = source.valueDescription;
                calculationType = source.calculationType;
                // mostRecentSampledValues is the one array that may legitimately be null, hence
                // the check; the other arrays are cloned without one.
                mostRecentSampledValues = source.mostRecentSampledValues != null ? (DoubleArray)source.mostRecentSampledValues.Clone() : null;
                calculatedValues = (DoubleArray)source.calculatedValues.Clone();
                samplesPerGroup = (IntArray)source.samplesPerGroup.Clone();
                validValueFlags = (BoolArray)source.validValueFlags.Clone();
                calculatedValue = source.calculatedValue;
                processCapabilitySrc = source.processCapabilitySrc;
                ewma_Lambda = source.ewma_Lambda;
                ewma_StartingValue = source.ewma_StartingValue;
                ma_w = source.ma_w;
                maBuffer = (DoubleArray)source.maBuffer.Clone();
                mrBuffer = (DoubleArray)source.mrBuffer.Clone();
                cusumKValue = source.cusumKValue;
                processMean = source.processMean;
                processSigma = source.processSigma;
                defectOpportunitiesPerUnit = source.defectOpportunitiesPerUnit;

            }
        }

        // Duplicate
        public override System.Object Clone()
        {
            // Starts from the default constructor so that Copy alone decides every field value.
            SPCCalculatedValueRecord dupe = new SPCCalculatedValueRecord();
            dupe.Copy(this);
            return dupe;
        }

        //! Reset
        public void Reset()
        {
            // removes any collected subgroups and calculated values from the object

            // deletes all Samples^ and calculatedValues from the CalculatedValueRecord
            if (mostRecentSampledValues != null)
            {
                // Dropping the last samples makes the next range or absolute range calculation
                // start from 0 again.
                mostRecentSampledValues = null;
            }
            // The moving buffers and the running result are history too, so the next moving
            // average, moving range or CUSUM starts fresh.
            maBuffer.Clear();
            mrBuffer.Clear();
            calculatedValue = 0;
            // Emptying calculatedValues also makes the next EWMA step see an empty history and
            // start again from ewma_StartingValue.
            if (calculatedValues != null)
            {
                calculatedValues.Clear();
            }
            if (samplesPerGroup != null)
            {
                samplesPerGroup.Clear();
            }
            if (validValueFlags != null)
            {
                validValueFlags.Clear();
            }
        }

        //! Delete
        public int Delete()
        {

            // deletes the last entry of all Samples^ and CalculatedValues.

            if (calculatedValues.Length <= 0) { return 0; }
            // This removes the newest value, its flag and, for VSS types, its subgroup size, and
            // returns the removed index, or 0 when the history is empty.
            int i = calculatedValues.Length-1;
            // The value and its flag are removed at the same index, so flags keep matching their
            // values.
            calculatedValues.Delete(i);

            validValueFlags.Delete(i);
            // samplesPerGroup is filled only by the VSS codes and can be shorter, so it is trimmed
            // only when it reaches index i.
            if (i < samplesPerGroup.Length) samplesPerGroup.Delete(i);
            return i;
        }

        /// <summary>
        /// Calculates from the samples in v, using v.Length as the subgroup size. The branches read
        /// the previous subgroup and previous result before the shared tail replaces them, and the
        /// tail then appends the result and a true flag.
        /// </summary>
        public double SetCalculatedValue(DoubleArray v)
        {
            // calculates a single value and adds it to the end of the calculatedValues array.
            // returns the value calculated.  samples are all assumed to be valid and not missing

            int numdata = v.Length;
            // Starting at 0 is what the custom and unknown codes return, and what the individual
            // range codes return for the first subgroup.
            double result = 0;

            switch (calculationType)
            {
                case SPC_SUM_CALC:
                    result = SPCArrayStatistics.GetSum(v);
                    break;
                case SPC_MEAN_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                // Stores the plain subgroup mean; the size recorded with it lets
                // CalculateHistoryStatistic weight this mean by its sample count later.
                case SPC_MEAN_VSS_CALC:
                    result = SPCArrayStatistics.GetMean(v); // don't calculate n-1 here -- calculate it when we are plotting style
                    samplesPerGroup.Add(v.Length);
                    break;
                // Divides the sum by one less than the count, e.g. {2,4,6} gives 12/2 = 6; a
                // single sample makes the divisor 0.
                case SPC_MEAN_N_MINUS_1_CALC:
                    result = SPCArrayStatistics.GetSum(v) / (v.Length - 1);
                    break;
                case SPC_MEDIAN_CALC:
                    result = SPCArrayStatistics.GetMedian(v);
                    break;
                case SPC_RANGE_CALC:
                    result = SPCArrayStatistics.GetRange(v);
                    break;
                case SPC_STD_DEVIATION_CALC:
                    result = SPCArrayStatistics.GetStandardDeviation(v);
                    break;
                case SPC_STD_DEVIATION_VSS_CALC:
                    result = SPCArrayStatistics.GetStandardDeviation(v);
                    samplesPerGroup.Add(v.Length);
                    break;
                case SPC_RANGE_VSS_CALC:
                    result = SPCArrayStatistics.GetRange(v);
                    samplesPerGroup.Add(v.Length);
                    break;
                case SPC_VARIANCE_CALC:
                    result = SPCArrayStatistics.GetVariance(v);
                    break;
                case SPC_MIN_CALC:
                    result = ChartSupport.GetMinimum(v);
                    break;
                case SPC_MAX_CALC:
                    result = ChartSupport.GetMaximum(v);
                    break;
                // Exponentially weighted moving average of subgroup means. With lambda 0.2 and
                // starting value 1, a first mean of 6 gives 0.2*6 + 0.8*1 = 2.0, and a second mean
                // of 6 gives 0.2*6 + 0.8*2.0 = 2.8.
                case SPC_EWMA_CALC:
                        result = SPCArrayStatistics.GetMean(v);
                        // An empty history means no earlier result exists, so the configured
                        // starting value takes the place of calculatedValue.
                        if (calculatedValues.Length == 0)
                        {
                            result = result * ewma_Lambda + ((1.0 - ewma_Lambda) * ewma_StartingValue);
                        }
                        else
                        {
                            result = result * ewma_Lambda + ((1.0 - ewma_Lambda) * calculatedValue);
                        }
                    break;

                // Moving average of subgroup means. With ma_w 5, the sixth subgroup pushes the
                // buffer to 6 entries, the oldest is dropped, and the result is the mean of the
                // latest five means.
                case SPC_MA_CALC:
                        result = SPCArrayStatistics.GetMean(v);
                        maBuffer.Add(result); // only history of averages

                        if (maBuffer.Length > ma_w) maBuffer.Delete(0);

                        result = SPCArrayStatistics.GetMean(maBuffer);

                    break;

                // Takes the subgroup range, pushes it into the window, and returns the spread (max
                // minus min) of the last ma_w ranges; e.g. ranges 2, 5 and 3 give 3.
                case SPC_MR_CALC:
                        result = SPCArrayStatistics.GetRange(v);
                        mrBuffer.Add(result);

                        if (mrBuffer.Length > ma_w) mrBuffer.Delete(0);

                        result = SPCArrayStatistics.GetRange(mrBuffer);

                    break;

                // Pushes the subgroup standard deviation into the shared window and returns the
                // standard deviation of the last ma_w of them.
                case SPC_MS_CALC:
                        result = SPCArrayStatistics.GetStandardDeviation(v);
                        mrBuffer.Add(result);

                        if (mrBuffer.Length > ma_w) mrBuffer.Delete(0);

                        result = SPCArrayStatistics.GetStandardDeviation(mrBuffer);

                    break;

                // Upper CUSUM: it accumulates how far each mean exceeds target plus slack and
                // floors at 0. With target 10 and slack 0.5, a mean of 11 from 0 gives 0.5; a next
                // mean of 9 gives max(0, -1.5 + 0.5) = 0.
                case SPC_CUSUM_CPLUS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    result = Math.Max(0, (result - (processMean + cusumKValue)) + calculatedValue);

                    break;

                // Lower CUSUM, stored as a negative number, so Math.Abs recovers the running sum.
                // With target 10 and slack 0.5, a mean of 9 from 0 gives -0.5, and a second 9
                // gives -(0.5 + 0.5) = -1.0.
                case SPC_CUSUM_CMINUS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    result = -(Math.Max(0, (processMean - cusumKValue- result) + Math.Abs(calculatedValue)));

                    break;
                        
                // Absolute difference between this subgroup's mean and the previous subgroup's
                // mean; the first subgroup yields 0, and means 10 then 12 yield 2.
                case SPC_MEAN_ABS_RANGE_CALC:
                        result = SPCArrayStatistics.GetMean(v);

                        if (mostRecentSampledValues != null)
                        {
                            result -= SPCArrayStatistics.GetMean(mostRecentSampledValues);
                        }
                        else
                        {
                            result = 0;
                        }
                        result = Math.Abs(result);

                    break;

                // Records the first sample unchanged; any further samples in v are ignored.
                case SPC_INDIVIDUAL_COPY_VALUE:
                        result = v[0];
                    break;

                // Signed change in the first sample since the previous subgroup: the first call
                // keeps 0, values 5 then 7 give 2, and then 3 gives -4.
                case SPC_INDIVIDUAL_RANGE_CALC:
                    if(mostRecentSampledValues != null) result = v[0] - mostRecentSampledValues[0];

                    break;

                // Same difference made absolute, so the -4 case above becomes 4; the first call
                // still gives 0.
                case SPC_INDIVIDUAL_ABS_RANGE_CALC:
                    if (mostRecentSampledValues != null) result = v[0] - mostRecentSampledValues[0];

                    result = Math.Abs(result);

                    break;
                // Treats the last element of v as the number of defective parts and the array
                // length as the number inspected; 50 values ending in 3 give 100*3/50 = 6.
                case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
                    result = 100*v[numdata - 1] / numdata; // percent defective
                    break;
                case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
                    result = v[numdata - 1] / numdata;
                    break;
                case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:
                    result = v[numdata - 1] / numdata;
                    samplesPerGroup.Add(v.Length);
                    break;
                case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
                    result = 100*v[numdata - 1] / numdata;
                    samplesPerGroup.Add(v.Length);
                    break;
                // The count itself, read from the last element as in the percent and fraction
                // branches above.
                case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
                    result = v[numdata - 1];
                    break;
                // Sums the per-sample defect counts and divides by the sample count; {1,0,2,1}
                // gives 100*4/4 = 100, because more than one defect per sample is possible.
                case SPC_PERCENT_DEFECTS_CALC:          // this is for percent defects where the defect count is in subgroups of size > 1 (
                    result = 100*SPCArrayStatistics.GetSum(v) / numdata;
                    break;
                case SPC_FRACTION_DEFECTS_CALC:             // this is for percent defects where the defect count is in subgroups of size > 1 (
                    result = SPCArrayStatistics.GetSum(v) / numdata;
                    break;
                case SPC_FRACTION_DEFECTS_VSS_CALC:
                    result = SPCArrayStatistics.GetSum(v) / numdata;
                    samplesPerGroup.Add(v.Length);
                    break;
                case SPC_TOTAL_DEFECTS_CALC:
                    result = SPCArrayStatistics.GetSum(v);
                    break;
                // Defects per million opportunities: a sum of 4 over 5 samples with 2
                // opportunities each gives 1e6*4/10 = 400000. The property keeps
                // defectOpportunitiesPerUnit at 1 or more.
                case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                    result = (1.0e6 * SPCArrayStatistics.GetSum(v)) / (defectOpportunitiesPerUnit*numdata);
                    break;
                // The capability record does the work; without one the result stays 0 but is still
                // appended.
                case SPC_PROCESS_CAPABILITY_CALC:
                    if(processCapabilitySrc !=null)
                        result = processCapabilitySrc.SetProcessCapabilityValue(v);
                    break;
                case SPC_CUSTOM_CALC:
                    break;
                default:
                    break;
            }
            // Saved only after the switch, so the range branches above still compared against the
            // previous subgroup.
            mostRecentSampledValues = (DoubleArray)v.Clone();
            // calculatedValue becomes the prior for the next EWMA or CUSUM step only now, after
            // this subgroup's result is known.
            calculatedValue = result;
            calculatedValues.Add(calculatedValue);
            validValueFlags.Add(true);
            return result;
        }

        /// <summary>
        /// Appends a value computed elsewhere, with a true flag. It leaves mostRecentSampledValues,
        /// the moving buffers and samplesPerGroup untouched, so range steps and VSS weighting do
        /// not see a new subgroup.
        /// </summary>
        internal void SaveCalculatedValue(double value)
        {
            calculatedValue = value;
            calculatedValues.Add(calculatedValue);
            validValueFlags.Add(true);
        }

        // this function used by the history tables.
        // same as single value, except n is already in v[]
        public double CalculateHistoryStatistic(DoubleArray v, int calctype)
        {
            // returns the value calculated.  samples are all assumed to be valid and not missing

            double result = 0;
            // Here v holds one stored result per subgroup, not raw samples, so totals and counts
            // become means of the per-subgroup values. The VSS codes weight each entry by
            // samplesPerGroup at the same index, so that list must line up with v.
            switch (calctype)
            {
                case SPC_SUM_CALC:
                    result = SPCArrayStatistics.GetSum(v);
                    break;
                case SPC_MEAN_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                // Sample-size-weighted grand mean: a mean of 10 with n=4 and a mean of 12 with n=2
                // give (40 + 24)/6 = 10.667.
                case SPC_MEAN_VSS_CALC:
                    {
                        double wtSum =0;
                        double tmpSampSum =0;
                        for (int i = 0; i < v.Length; i++)
                        {
                            wtSum += v[i] * samplesPerGroup[i];
                            tmpSampSum += samplesPerGroup[i];
                        }
                        wtSum = wtSum / tmpSampSum;
                        result = wtSum;
                    }
                    break;
                case SPC_MEAN_N_MINUS_1_CALC:
                    result = SPCArrayStatistics.GetSum(v) / (v.Length - 1);
                    break;
                case SPC_MEDIAN_CALC:
                    result = SPCArrayStatistics.GetMedian(v);
                    break;
                case SPC_RANGE_CALC:
                    result = SPCArrayStatistics.GetRange(v);
                    break;
                case SPC_STD_DEVIATION_CALC:
                    result = SPCArrayStatistics.GetStandardDeviation(v);
                    break;
                // Pooled standard deviation, where each variance is weighted by n-1. s=2 with n=4
                // and s=1 with n=2 give wt = 4*3 + 1*1 = 13 and den = 6 - 2 = 4, so sqrt(3.25) =
                // 1.803.
                case SPC_STD_DEVIATION_VSS_CALC:
                {
                    double wt = 0;
                    double den = 0;
                    double tmpSampSum = 0;
                    for (int i = 0; i < v.Length; i++)
                    {
                        wt += (v[i] * v[i]) * (samplesPerGroup[i] - 1);
                        tmpSampSum += samplesPerGroup[i];
                    }
                    den = tmpSampSum - v.Length;
                    // If every subgroup had one sample, den is 0 and the result stays 0 instead of
                    // dividing.
                    if (den != 0)
                    {
                        result = Math.Sqrt(wt / den);
                    }

                }
                    break;
                case SPC_RANGE_VSS_CALC:
                {
                    double wt = 0;
                    double den = 0;
                    double tmpSampSum = 0;
                    for (int i = 0; i < v.Length; i++)
                    {
                        wt += (v[i] * v[i]) * (samplesPerGroup[i] - 1);
                        tmpSampSum += samplesPerGroup[i];
                    }
                    den = tmpSampSum - v.Length;
                    if (den != 0)
                    {
                        result = Math.Sqrt(wt / den);
                    }

                }
                    break;
                case SPC_VARIANCE_CALC:
                    result = SPCArrayStatistics.GetVariance(v);
                    break;
                case SPC_MIN_CALC:
                    result = ChartSupport.GetMinimum(v);
                    break;
                case SPC_MAX_CALC:
                    result = ChartSupport.GetMaximum(v);
                    break;
                case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
                    result = 100 * SPCArrayStatistics.GetMean(v);
                    break;
                // Averages the stored per-subgroup fractions with equal weight, e.g. 0.1 and 0.2
                // give 0.15.
                case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                // Weights each fraction by its subgroup size, which turns it back into a count.
                // 0.1 with n=50 and 0.2 with n=25 give (5 + 5)/75 = 0.1333, not the unweighted
                // 0.15.
                case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:

                    {
                        double wtSum = 0;
                        double tmpSampSum = 0;
                        for (int i = 0; i < v.Length; i++)
                        {
                            wtSum += v[i] * samplesPerGroup[i];
                            tmpSampSum += samplesPerGroup[i];
                        }
                        double weightAverage = wtSum; 


                        // A zero size total leaves the result at 0.
                        if (tmpSampSum != 0)
                        {
                            result = weightAverage / tmpSampSum;
                        }
                    }

                    break;
                case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
                    result = CalculateHistoryStatistic(v, SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC);
                    break;
                // For count charts the centre is the average count per subgroup, so the stored
                // counts are averaged.
                case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_PERCENT_DEFECTS_CALC:          // this is for percent defects where the defect count is in subgroups of size > 1 (
                    result = 100*SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_FRACTION_DEFECTS_CALC:             // this is for percent defects where the defect count is in subgroups of size > 1 (
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                // Same size weighting as the defective-parts VSS case above, applied to the stored
                // defect fractions.
                case SPC_FRACTION_DEFECTS_VSS_CALC:
                {
                        double wtSum = 0;
                        double tmpSampSum = 0;
                        for (int i = 0; i < v.Length; i++)
                        {
                            wtSum += v[i] * samplesPerGroup[i];
                            tmpSampSum += samplesPerGroup[i];
                        }

                        double weightAverage = wtSum;
                        double den = tmpSampSum;

                        if (den != 0)
                        {
                            weightAverage = weightAverage / den;
                            result = weightAverage;
                        }

                }
                    break;
                case SPC_TOTAL_DEFECTS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                    result = 1.0E6 * SPCArrayStatistics.GetMean(v);
                    break;
                // Delegates to the capability record with the history array, as SetCalculatedValue
                // does with raw samples.
                case SPC_PROCESS_CAPABILITY_CALC:
                    if(processCapabilitySrc !=null)
                        result = processCapabilitySrc.SetProcessCapabilityValue(v);
                    break;
                case SPC_CUSTOM_CALC:
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Needs no instance state: the VSS codes fall back to unweighted means, standard
        /// deviations and ranges because no subgroup sizes are at hand. SPC_PROCESS_CAPABILITY_CALC
        /// has no case here, so it returns 0 like the default.
        /// </summary>
        public static double CalculateHistoryStatisticStatic(DoubleArray v, int calctype)
        {
            // returns the value calculated.  samples are all assumed to be valid and not missing

            double result = 0;
            switch (calctype)
            {
                case SPC_SUM_CALC:
                    result = SPCArrayStatistics.GetSum(v);
                    break;
                case SPC_MEAN_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_MEAN_VSS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_MEAN_N_MINUS_1_CALC:
                    result = SPCArrayStatistics.GetSum(v) / (v.Length - 1);
                    break;
                case SPC_MEDIAN_CALC:
                    result = SPCArrayStatistics.GetMedian(v);
                    break;
                case SPC_RANGE_CALC:
                    result = SPCArrayStatistics.GetRange(v);
                    break;
                case SPC_STD_DEVIATION_CALC:
                    result = SPCArrayStatistics.GetStandardDeviation(v);
                    break;
                case SPC_STD_DEVIATION_VSS_CALC:
                    result = SPCArrayStatistics.GetStandardDeviation(v);
                    break;
                case SPC_RANGE_VSS_CALC:
                    result = SPCArrayStatistics.GetRange(v);
                    break;

                case SPC_VARIANCE_CALC:
                    result = SPCArrayStatistics.GetVariance(v);
                    break;
                case SPC_MIN_CALC:
                    result = ChartSupport.GetMinimum(v);
                    break;
                case SPC_MAX_CALC:
                    result = ChartSupport.GetMaximum(v);
                    break;

                case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
                    result = 100 * SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
                    result = 100*SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_PERCENT_DEFECTS_CALC:          // this is for percent defects where the defect count is in subgroups of size > 1 (
                    result = 100*SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_FRACTION_DEFECTS_CALC:             // this is for percent defects where the defect count is in subgroups of size > 1 
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_FRACTION_DEFECTS_VSS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_TOTAL_DEFECTS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                    result = 1.0E6 * SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_CUSTOM_CALC:
                default:
                    break;
            }
            return result;
        }

        //! SetCalculatedValue with second argument overrides getting n size from samples
        public double SetCalculatedValue(DoubleArray v,int totalsamples)
        {
            // calculates a single value and adds it to the end of the calculatedValues array.
            // returns the value calculated.  samples are all assumed to be valid and not missing
            int numdata = v.Length;
            double result = 0;
            // Works like the one-argument form except in these ways. The attribute codes divide by
            // totalsamples instead of v.Length, the VSS attribute codes record totalsamples as the
            // subgroup size, and SPC_MR_CALC windows the first sample rather than the subgroup
            // range.
            switch (calculationType)
            {
                case SPC_SUM_CALC:
                    result = SPCArrayStatistics.GetSum(v);
                    break;
                case SPC_MEAN_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    break;
                case SPC_MEAN_VSS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    samplesPerGroup.Add(v.Length);
                    break;
                case SPC_MEAN_N_MINUS_1_CALC:
                    result = SPCArrayStatistics.GetSum(v) / (v.Length - 1);
                    break;
                case SPC_MEDIAN_CALC:
                    result = SPCArrayStatistics.GetMedian(v);
                    break;
                case SPC_RANGE_CALC:
                    result = SPCArrayStatistics.GetRange(v);
                    break;
                case SPC_STD_DEVIATION_CALC:
                    result = SPCArrayStatistics.GetStandardDeviation(v);
                    break;
                case SPC_STD_DEVIATION_VSS_CALC:
                    result = SPCArrayStatistics.GetStandardDeviation(v);
                    samplesPerGroup.Add(v.Length);
                    break;
                case SPC_RANGE_VSS_CALC:
                    result = SPCArrayStatistics.GetRange(v);
                    samplesPerGroup.Add(v.Length);
                    break;

                case SPC_VARIANCE_CALC:
                    result = SPCArrayStatistics.GetVariance(v);
                    break;
                case SPC_MIN_CALC:
                    result = ChartSupport.GetMinimum(v);
                    break;
                case SPC_MAX_CALC:
                    result = ChartSupport.GetMaximum(v);
                    break;

                case SPC_EWMA_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                        if (calculatedValues.Length == 0)
                        {
                            result = result * ewma_Lambda + ((1.0 - ewma_Lambda) * ewma_StartingValue);
                        }
                        else
                        {
                            result = result * ewma_Lambda + ((1.0 - ewma_Lambda) * calculatedValue);
                        }
                        break;

                case SPC_MA_CALC:
                        result = SPCArrayStatistics.GetMean(v);
                        maBuffer.Add(result); // only history of averages

                        if (maBuffer.Length > ma_w) maBuffer.Delete(0);

                        result = SPCArrayStatistics.GetMean(maBuffer);
                        break;

                // Moving range of single values: with first samples 5, 8 and 6 in the window, the
                // result is 8 - 5 = 3.
                case SPC_MR_CALC:
                        result = v[0];
                        mrBuffer.Add(result);

                        if (mrBuffer.Length > ma_w) mrBuffer.Delete(0);
                    result = SPCArrayStatistics.GetRange(mrBuffer);
                    break;

                case SPC_MS_CALC:
                        result = SPCArrayStatistics.GetStandardDeviation(v);
                    result = v[0];
                        mrBuffer.Add(result);

                        if (mrBuffer.Length > ma_w) mrBuffer.Delete(0);

                        result = SPCArrayStatistics.GetStandardDeviation(mrBuffer);

                    break;

                case SPC_CUSUM_CPLUS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    result = Math.Max(0, (result - (processMean + cusumKValue)) + calculatedValue);

                    break;

                case SPC_CUSUM_CMINUS_CALC:
                    result = SPCArrayStatistics.GetMean(v);
                    result = -(Math.Max(0, (processMean - cusumKValue - result) + Math.Abs(calculatedValue)));

                    break;

                case SPC_MEAN_ABS_RANGE_CALC:
                        result = SPCArrayStatistics.GetMean(v);

                        if (mostRecentSampledValues != null)
                        {
                            result -= SPCArrayStatistics.GetMean(mostRecentSampledValues);
                        }
                        else
                        {
                            result = 0;
                        }
                        result = Math.Abs(result);

                    break;


                case SPC_INDIVIDUAL_COPY_VALUE:
                        result = v[0];
                    break;

            case SPC_INDIVIDUAL_RANGE_CALC:
                if (mostRecentSampledValues != null) result = v[0] - mostRecentSampledValues[0];

                break;

            case SPC_INDIVIDUAL_ABS_RANGE_CALC:
                if (mostRecentSampledValues != null) result = v[0] - mostRecentSampledValues[0];

                    result = Math.Abs(result);

                    break;
            // The count is still the last element of v, but the base is the caller's total, so v =
            // {3} with totalsamples 50 gives 100*3/50 = 6.
            case SPC_PERCENT_DEFECTIVE_PARTS_CALC:
                    result = 100*v[numdata - 1] / totalsamples; // percent defective
                    break;
                case SPC_FRACTION_DEFECTIVE_PARTS_CALC:
                    result = v[numdata - 1] / totalsamples;
                    break;
                case SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC:
                    result = v[numdata - 1] / totalsamples;
                    // The VSS size recorded is totalsamples, not v.Length, so history weighting
                    // uses the inspected count.
                    samplesPerGroup.Add(totalsamples);
                    break;
                case SPC_PERCENT_DEFECTIVE_PARTS_VSS_CALC:
                    result = 100*v[numdata - 1] / totalsamples;
                    samplesPerGroup.Add(totalsamples);
                    break;
                case SPC_TOTAL_DEFECTIVE_PARTS_CALC:
                    result = v[numdata - 1];
                    break;
                case SPC_PERCENT_DEFECTS_CALC:          // this is for percent defects where the defect count is in subgroups of size > 1 (
                    result = 100*SPCArrayStatistics.GetSum(v) / totalsamples;
                    break;
                case SPC_FRACTION_DEFECTS_CALC:             // this is for percent defects where the defect count is in subgroups of size > 1 (
                    result = SPCArrayStatistics.GetSum(v) / totalsamples;
                    break;
                case SPC_FRACTION_DEFECTS_VSS_CALC:
                    result = SPCArrayStatistics.GetSum(v) / totalsamples;
                    samplesPerGroup.Add(totalsamples);
                    break;
                case SPC_TOTAL_DEFECTS_CALC:
                    result = SPCArrayStatistics.GetSum(v);
                    break;
                case SPC_NUMBER_DEFECTS_PER_MILLION_CALC:
                    // With a sum of 4, 2 opportunities and totalsamples 5, this gives 1e6*4/10 =
                    // 400000.
                    result = 1.0E6 * SPCArrayStatistics.GetSum(v) / (defectOpportunitiesPerUnit*totalsamples);
                    break;
                case SPC_PROCESS_CAPABILITY_CALC:
                    if (processCapabilitySrc != null)
                        result = processCapabilitySrc.SetProcessCapabilityValue(v);
                    break;
                case SPC_CUSTOM_CALC:
                default:
                    break;
            }
            mostRecentSampledValues = (DoubleArray)v.Clone();
            calculatedValue = result;
            calculatedValues.Add(calculatedValue);
            validValueFlags.Add(true);
            return result;
        }

        //! GetCalculatedValueStatistic
        public double GetCalculatedValueStatistic(int stattype)
        {
        
        // Builds filtered copies: values {10,12,14} with flags {true,false,true} and sizes {4,2,3}
        // give data {10,14} and sizes {4,3}.
        DoubleArray newdata = new DoubleArray();
        IntArray allsizes = samplesPerGroup;
        IntArray newsizes = new IntArray();
        
        for (int i = 0; i < calculatedValues.Length; i++)
        {
            if (validValueFlags[i])
            {
                newdata.Add(calculatedValues[i]);
                // The index guard covers codes that never filled samplesPerGroup, which leaves
                // newsizes empty.
                if (i < allsizes.Length) newsizes.Add(allsizes[i]);
            }
        }
        
         // VSS history types index samplesPerGroup by position in the filtered list, so the sizes
         // of the invalid points are left out for the calculation too.
         samplesPerGroup = newsizes;
         double result = CalculateHistoryStatistic(newdata,stattype);
         // Restores the full size list so later appends and Delete still line up with every point.
         samplesPerGroup = allsizes;
         return result;

        }

        //! IsValueValid
        public bool IsValueValid()
        {
            // With no flags yet, the newest value counts as valid; otherwise this is the flag of
            // the last appended value.
            bool result = true;

            int index = validValueFlags.Length-1;

            if (index >= 0 && index < validValueFlags.Length)
            {
                result = validValueFlags[index];
            }

            return result;
        }

        /// <summary>
        /// Any index outside the flag list, negative ones included, reports true rather than
        /// throwing.
        /// </summary>
        public bool IsValueValid(int index)
        {
            bool result = true;

            if (index >= 0 && index < validValueFlags.Length)
            {
                result = validValueFlags[index];
            }

            return result;
        }

        public String ValueDescription
        {
            get
            {
                return valueDescription;
            }

            set
            {
                valueDescription = value;
            }
        }

        /// <summary>
        /// Changing the code after values exist keeps the stored history, the EWMA/CUSUM prior and
        /// the buffers, so the next result builds on state left by the old code.
        /// </summary>
        public int CalculationType
        {
            get
            {
                return calculationType;
            }

            set
            {
                calculationType = value;
            }
        }
        
        public double CalculatedValue
        {
            get
            {
                double returnvalue = 0;
                if (processCapabilitySrc != null)
                    returnvalue = processCapabilitySrc.currentValue;
                else
                    returnvalue = calculatedValue;
                // double.MaxValue marks an invalid latest value, so callers must treat it as a
                // flag rather than a data point.
                if(IsValueValid()==false)
                    returnvalue = double.MaxValue;

                return returnvalue;
            }

            set
            { 
                calculatedValue = value;
                // Like SaveCalculatedValue, this setter adds a validity flag with the value.
                calculatedValues.Add(calculatedValue);
                validValueFlags.Add(true);
            }
        }

        /// <summary>
        /// Each invalid position in the returned array is replaced by double.MaxValue, the same
        /// marker that CalculatedValue uses.
        /// </summary>
        public double[] CalculatedValues
        {
            get
            {
                double[] tmp;
            if (processCapabilitySrc != null)
               tmp=  processCapabilitySrc.currentValues.GetElements();
            else
                tmp = calculatedValues.GetElements();

                for (int ii = 0; ii < tmp.Length; ii++)
                {
                  if(validValueFlags[ii]==false) tmp[ii] = double.MaxValue;
                }
                return tmp;
            }

            set
            {
                // Overwrites only positions that already exist; extra entries in value are
                // dropped, and no flags or sizes are added.
                for (int ii = 0; ii < value.Length; ii++)
                {
                    if (ii < calculatedValues.Length)
                    {
                        calculatedValues[ii] = value[ii];
                    }
                }
            }
        }

        /* Samples per group for subgroups of varying size */
        public int[] SamplesPerGroup
        {
            get
            {
                return samplesPerGroup.GetElements();
            }

            set
            {
                // Same in-place rule: only existing subgroup sizes change, which alters the
                // weights the VSS history codes use.
                for (int ii = 0; ii < value.Length; ii++)
                {
                    if (ii < samplesPerGroup.Length)
                    {
                        samplesPerGroup[ii] = value[ii];
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live BoolArray, so setting an element marks that point invalid for the
        /// getters above and for GetCalculatedValueStatistic.
        /// </summary>
        public BoolArray ValidValueFlags
        {
            get
            {
                return validValueFlags;
            }
        }

        public double[]  MostRecentSampledValues
        {
            get
            {
                return mostRecentSampledValues.GetElements();
            }

            set
            {
                // Overwrites the remembered subgroup in place, up to its current length; the next
                // individual range or mean absolute range step compares against these values.
                for (int ii = 0; ii < value.Length; ii++)
                {
                    if (ii < mostRecentSampledValues.Length)
                    {
                        mostRecentSampledValues[ii] = value[ii];
                    }
                }
            }
        }

        /// <summary>
        /// Weight of the newest subgroup mean in the EWMA; 0.2 gives 20% new mean and 80% previous
        /// result.
        /// </summary>
        public double EWMA_Lambda
        {
            get
            {
                return ewma_Lambda;
            }

            set
            {
                ewma_Lambda = value;
            }
        }

        /// <summary>
        /// Used only when the history is empty, meaning on the first EWMA value and after Reset.
        /// </summary>
        public double EWMA_StartingValue
        {
            get
            {
                return ewma_StartingValue;
            }

            set
            {
                ewma_StartingValue = value;
            }
        }

        public int MA_w
        {
            get
            {
                return ma_w;
            }

            set
            {
                // Starting a fresh maBuffer makes the next moving average use only subgroups
                // entered after the change; mrBuffer is not reset here.
                ma_w = value;
                maBuffer = new DoubleArray();
            }
        }

        public SPCProcessCapabilityRecord ProcessCapabilitySrc
        {
            get
            {
                return processCapabilitySrc;
            }

            set
            {
                // Unlike the capability constructor, this does not set the record's back-reference
                // to this wrapper.
                processCapabilitySrc = value;
            }
        }

        public int DefectOpportunitiesPerUnit
        {
            get
            {
                return defectOpportunitiesPerUnit;
            }
            set
            {
                // Clamped to at least 1 so the defects-per-million divisor never uses zero or
                // negative opportunities; 0 or -3 both become 1.
                defectOpportunitiesPerUnit = Math.Max(1, value);
            }
        }

    } //CalculatedValueRecord

} //namespace
