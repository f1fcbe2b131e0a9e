using System;
using System.Text;

using com.ixnerel.chart2dwpf6;
using System.Windows;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Holds the specification limits, the sources and the calculated values of a process capability statistic.
    /// </summary>
    public class SPCProcessCapabilityRecord : ChartObj
    {
        /// <summary>
        /// User written process capability callback method.
        /// </summary>
        public const int SPC_CUSTOM_PC_CALC = 0;
        /// <summary>
        ///  Cp. user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_CP_CALC,...)
        /// </summary>
        public const int SPC_CP_CALC = 1;
        /// <summary>
        /// Cpl.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_CPL_CALC,...)
        /// </summary>
        public const int SPC_CPL_CALC = 2;
        /// <summary>
        /// Cpu.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_CPU_CALC,...)
        /// </summary>
        public const int SPC_CPU_CALC = 3;
        /// <summary>
        /// Cpk. user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_CPK_CALC,...)
        /// </summary>
        public const int SPC_CPK_CALC = 4;
        /// <summary>
        /// Cpm.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_CPM_CALC,...)
        /// </summary>
        public const int SPC_CPM_CALC = 5;
        /// <summary>
        /// Pp.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PP_CALC,...)
        /// </summary>
        public const int SPC_PP_CALC = 6;
        /// <summary>
        /// Pl.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPL_CALC,...)
        /// </summary>
        public const int SPC_PPL_CALC = 7;
        /// <summary>
        /// Pu.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPU_CALC,...)
        /// </summary>
        public const int SPC_PPU_CALC = 8;
        /// <summary>
        /// Ppk. user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPK_CALC,...)
        /// </summary>
        public const int SPC_PPK_CALC = 9;
        /// <summary>
        /// PPMLSLObs.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPM_LSL_OBS_CALC,...)
        /// </summary>
        public const int SPC_PPM_LSL_OBS_CALC = 101;
        /// <summary>
        /// PPLSLExp.   user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPM_LSL_EXP_CALC,...)
        /// </summary>
        public const int SPC_PPM_LSL_EXP_CALC = 102;
        /// <summary>
        /// PPMUSLObs.   user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPM_USL_OBS_CALC,...)
        /// </summary>
        public const int SPC_PPM_USL_OBS_CALC = 103;
        /// <summary>
        /// PPMUSLExp.   user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPM_USL_EXP_CALC,...)
        /// </summary>
        public const int SPC_PPM_USL_EXP_CALC = 104;
        /// <summary>
        /// PPMTotalObs.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPM_TOT_OBS_CALC,...)
        /// </summary>
        public const int SPC_PPM_TOT_OBS_CALC = 105;
        /// <summary>
        /// PPMTotalExp.  user => SetProcessCapabilityRecord(...,SPCProcessCapabilityRecord.SPC_PPM_TOT_EXP_CALC,...)
        /// </summary>
        public const int SPC_PPM_TOT_EXP_CALC = 106;

        /// <summary>
        /// User supplied description of the parameter.
        /// </summary>
        internal string valueDescription = "";
        /// <summary>
        /// Type of process capability parameter that is used to make decisions about statistical control.
        /// <para>
        ///  User selects the type of process capability record with SetProcessCapabilityRecord(...,int pctype,...)
        /// </para> 
        /// </summary>
        internal int calculationType = SPC_CPK_CALC;
        /// <summary>
        /// Lower specification limit (or process control limit) for the process capability parameter.
        /// </summary>
        internal double lSLValue = 0.0;
        /// <summary>
        /// Upper specification limit (or process control limit) for the process capability parameter.
        /// </summary>
        internal double uSLValue = 1.0;
        /// <summary>
        /// Sample size for the evaluation of the process capability.
        /// </summary>
        internal int sampleSize = 1;
        /// <summary>
        /// Calculated current vaues of the selected process capability.
        /// </summary>
        internal DoubleArray currentValues = new DoubleArray();
        /// <summary>
        /// Valid flag for current value of the selected process capability.
        /// </summary>
        internal BoolArray validValueFlags = new BoolArray();
        /// <summary>
        /// Last calculated value of process capability.
        /// </summary>
        internal double currentValue = 0.0;
        /// <summary>
        /// Source of the IndividualData for this process capability record.
        /// </summary>
        internal SPCControlChartData spcDataVar = null;
        /// <summary>
        /// Source of the calculated mean used to calculate the selected process capability.
        /// </summary>
        internal SPCCalculatedValueRecord calculatedValueMeanSrc = null;
        /// <summary>
        /// Source of the calculated sigma used to calculate the selected process capability.
        /// </summary>
        internal SPCCalculatedValueRecord calculatedValueSigmaSrc = null;
        /// <summary>
        /// Used to save  current calculated process capabilities so they can be read out like other calculated values records.
        /// </summary>
        internal SPCCalculatedValueRecord calculatedValueWrapper = null;

        /// <summary>
        /// Runs from every constructor, so each new record rewrites the shared static label table
        /// with the current localized strings.
        /// </summary>
        private void InitDefaults()
        {
            // Only slots 1 to 9 are filled; slot 0 is left empty because SPC_CUSTOM_PC_CALC has no
            // default label, and the PPM types (101 to 106) lie outside this array.
            defaultProcessCapabilityStrings[SPC_CP_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCp);
            defaultProcessCapabilityStrings[SPC_CPL_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpl);
            defaultProcessCapabilityStrings[SPC_CPU_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpu);
            defaultProcessCapabilityStrings[SPC_CPK_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpk);
            defaultProcessCapabilityStrings[SPC_CPM_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultCpm);
            defaultProcessCapabilityStrings[SPC_PP_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPp);
            defaultProcessCapabilityStrings[SPC_PPL_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPl);
            defaultProcessCapabilityStrings[SPC_PPU_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPu);
            defaultProcessCapabilityStrings[SPC_PPK_CALC] = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.defaultPpk);
        }
        /**
         * instance variables
         */
        /// <summary>
        /// Settable list of strings that are used for the generic process capability axis label (i.e. "Cp, Cpl, or Cpu")
        /// <para>
        ///   User selects the process capability with
        ///   user => SetProcessCapabilityRecord(...,int pctype,...)
        /// </para>
        /// </summary>
        internal static string[] defaultProcessCapabilityStrings = { "", "Cp", "Cpl", "Cpu", "Cpk", "Cpm", "Pp", "Pl", "Pu", "Ppk" };
        /// <summary>
        /// Fills the target record with the values in the supplied source record (***does not reference the source****)
        /// </summary>
        /// <param name="source">Source to clone is...</param>
        	public void  Copy(SPCProcessCapabilityRecord source)
		{
			 // A null source leaves this record unchanged.
			 if(source!=null)
			{
				 valueDescription=source.valueDescription;
				 calculationType=source.calculationType;
				 lSLValue=source.lSLValue;
				 uSLValue=source.uSLValue;
				 sampleSize=source.sampleSize;
				 // The value histories are cloned so the copy can grow or shrink independently of
				 // the source.
				 currentValues=(DoubleArray) source.currentValues.Clone();
				 validValueFlags=(BoolArray) source.validValueFlags.Clone();
				 currentValue=source.currentValue;
				 // The data and calculated-value sources are shared by reference, not cloned, and
				 // a null source field keeps the target's existing reference.
				 // calculatedValueWrapper is never copied.
				 if(source.spcDataVar!=null) spcDataVar=source.spcDataVar;
				 if(source.calculatedValueMeanSrc!=null)calculatedValueMeanSrc=source.calculatedValueMeanSrc;
				if(source.calculatedValueSigmaSrc!=null) calculatedValueSigmaSrc=source.calculatedValueSigmaSrc;
			}
		}
		
		/// <summary>
		///  Creates a copy of this object.
		/// </summary>
		override public System.Object  Clone()
		{
			// Uses the parameterless constructor, so the copy only gets sources through Copy; if
			// the source has none, calculating on the clone will fail on the null mean or sigma
			// source.
			SPCProcessCapabilityRecord t=new SPCProcessCapabilityRecord();
			t.Copy(this);
			return t;
		}

        /// <summary>
        /// Resets all current calculated statistics to zero.
        /// </summary>
        public void Reset()
        {
            // Clears the histories of this record and of its mean and sigma sources, but leaves
            // currentValue at its last value.
            if (currentValues != null) currentValues.Clear();
            if (validValueFlags != null)validValueFlags.Clear();
            if (calculatedValueMeanSrc != null) calculatedValueMeanSrc.Reset();
            if (calculatedValueSigmaSrc != null) calculatedValueSigmaSrc.Reset();
        }
       /// <summary>
       /// Initializes sources of calculated values used to calculate this parameter.
       /// </summary>
       /// <param name="processvar">Source of the IndividualData for this process capability record.</param>
        private void InitializeCalculatedValues(SPCControlChartData processvar)
        {
            // Individual-range charts and subgrouped charts use different statistic codes for the
            // mean and sigma sources. CalculateProcessCapabilityValue picks its range lookup index
            // (39 or 12) by the same chart-type test, so the two must agree.
            if (SPCChartBase.IsIndividualRangeChartType(processvar.SPCChartType))
            {
                  calculatedValueMeanSrc = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_COPY_VALUE, "PC Mean");
                  calculatedValueSigmaSrc = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_ABS_RANGE_CALC, "PC_RANGE");
            }
            else
            {
                  calculatedValueMeanSrc = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "PC Mean");
                calculatedValueSigmaSrc = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_CALC, "PC_RANGE");
            }
        }
       /// <summary>
       /// Constructor. 
       /// </summary>
       /// <param name="processvar">Source of the IndividualData for this process capability record.</param>
       /// <param name="lsl">Lower specification limit (or process control limit) for the process capability parameter.</param>
       /// <param name="usl">Upper specification limit (or process control limit) for the process capability parameter.</param>
       /// <param name="calctype">Type of process capability parameter that is to be calculated .</param>
       /// <param name="samplesize">Sample size for the evaluation of the process capability.</param>
       /// <param name="description">User supplied description of the parameter (used to populate the data tool tips).</param>
        public SPCProcessCapabilityRecord(SPCControlChartData processvar, double lsl, double usl, int calctype, int samplesize, String description)
        {
            // InitializeCalculatedValues reads processvar.SPCChartType, so processvar must not be
            // null here.
            InitDefaults();
            spcDataVar = processvar;
            InitializeCalculatedValues(spcDataVar);
            calculationType = calctype;
            uSLValue = usl;
            lSLValue = lsl;
            sampleSize = samplesize;
            valueDescription = description;
        }
     /// <summary>
     /// Constructor. 
     /// </summary>
        public SPCProcessCapabilityRecord()
        {
            // Leaves spcDataVar and both calculated-value sources null; Copy or the full
            // constructor must supply them before any Calculate or Set method is called.
            InitDefaults();
        }
       /// <summary>
       /// Calculates the value of the selected process capability parameter.
       /// </summary>
       /// <param name="lsl">Lower specification limit (or process control limit) for the process capability parameter.</param>
       /// <param name="usl">Upper specification limit (or process control limit) for the process capability parameter.</param>
       /// <param name="calctype">Type of process capability parameter that is to be calculated .</param>
       /// <param name="samplesize">Sample size for the evaluation of the process capability.</param>
       /// <returns>Selected process capability</returns>
        public double CalculateProcessCapabilityValue(double lsl,double usl, int calctype, int samplesize)
        {
            double capability = 0.0;
            double mean = 0.0;
            double tempVar2 = 0.0;
            double tempVar3 = 0.0;
            double sigma = 0.0;
            // d2 is the bias constant for the sample size; short-term sigma is the average range
            // divided by d2. For example, an average range of 2.326 with d2 2.326 gives sigma 1.0.
            double d2 = SPCControlParameters.GetSPCControlParameter(samplesize, SPCControlParameters.SPC_d2);
            int rangeStatType = SPCCalculatedValueRecord.SPC_MEAN_CALC;

            // Individual-range charts look up the range statistic with code 39 instead of 12.
            if (SPCChartBase.IsIndividualRangeChartType(spcDataVar.spcChartType))
                rangeStatType = SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC;

            // An unknown calctype, including SPC_CUSTOM_PC_CALC and the PPM codes, falls through
            // and returns 0.0.
            switch (calctype)
            {
                case SPC_CP_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = calculatedValueSigmaSrc.GetCalculatedValueStatistic(rangeStatType) / d2;
                    // A sigma near zero would divide by zero, so the index stays 0.0 instead of
                    // becoming infinite.
                    if (Math.Abs(sigma) > 1.0E-30)
                        capability = (usl - lsl) / (6.0 * sigma);
                    break;
                case SPC_CPL_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = calculatedValueSigmaSrc.GetCalculatedValueStatistic(rangeStatType) / d2;
                    if (Math.Abs(sigma) > 1.0E-30)
                        capability = (mean - lsl) / (3.0 * sigma);
                    break;
                case SPC_CPU_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = calculatedValueSigmaSrc.GetCalculatedValueStatistic(rangeStatType) / d2;
                    if (Math.Abs(sigma) > 1.0E-30)
                        capability = (usl - mean) / (3.0 * sigma);
                    break;
                // Cpk is the smaller one-sided index. For example, mean 8, LSL 4, USL 10 and sigma
                // 1 give min(4/3, 2/3) = 0.667.
                case SPC_CPK_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = calculatedValueSigmaSrc.GetCalculatedValueStatistic(rangeStatType) / d2;
                    if (Math.Abs(sigma) > 1.0E-30)
                    {
                        tempVar2 = (mean - lsl) / (3.0 * sigma);
                        tempVar3 = (usl - mean) / (3.0 * sigma);
                        capability = Math.Min(tempVar2, tempVar3);
                    }
                    break;
                case SPC_CPM_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = calculatedValueSigmaSrc.GetCalculatedValueStatistic(rangeStatType) / d2;
                    if (Math.Abs(sigma) > 1.0E-30)
                    {
                        tempVar2 = (usl - lsl) / (6.0 * sigma);
                        // This is the offset of the mean from the midpoint of the limits, in sigma
                        // units. Cpm = Cp / sqrt(1 + offset²), so an off-centre mean lowers the
                        // index.
                        tempVar3 = (mean - (usl + lsl) / 2.0) / sigma;
                        capability = tempVar2 / Math.Sqrt(1.0 + tempVar3 * tempVar3);
                    }
                    break;
                case SPC_PP_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    // The P indices use the overall sample sigma of all data instead of the range
                    // / d2 estimate.
                    sigma = spcDataVar.GetTotalSampleSigma();
                    if (Math.Abs(sigma) > 1.0E-30)
                        capability = (usl - lsl) / (6.0 * sigma);
                    break;
                case SPC_PPL_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = spcDataVar.GetTotalSampleSigma();
                    if (Math.Abs(sigma) > 1.0E-30)
                        capability = (mean - lsl) / (3.0 * sigma);
                    break;
                case SPC_PPU_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = spcDataVar.GetTotalSampleSigma();
                    if (Math.Abs(sigma) > 1.0E-30)
                        capability = (usl - mean) / (3.0 * sigma);
                    break;
                case SPC_PPK_CALC:
                    mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
                    sigma = spcDataVar.GetTotalSampleSigma();
                    if (Math.Abs(sigma) > 1.0E-30)
                    {
                        tempVar2 = (mean - lsl) / (3.0 * sigma);
                        tempVar3 = (usl - mean) / (3.0 * sigma);
                        capability = Math.Min(tempVar2, tempVar3);
                    }
                    break;
            }
            return capability;
        }
        /// <summary>
        ///  Calculates all of the process capability values.
        /// </summary>
        /// <param name="lsl">Lower specification limit (or process control limit) for the process capability parameter.</param>
        /// <param name="usl">Upper specification limit (or process control limit) for the process capability parameter.</param>
        /// <param name="samplesize">Sample size for the evaluation of the process capability.</param>
        /// <returns>Array of all process capability values.</returns>
        public double[] CalculateProcessCapabilityValues(double lsl, double usl, int samplesize)
        {
            double mean = 0.0;
            double sigma = 0.0;
            double d2 = SPCControlParameters.GetSPCControlParameter(samplesize, SPCControlParameters.SPC_d2);
            int rangeStatType = SPCCalculatedValueRecord.SPC_MEAN_CALC;
            // The array is indexed by the SPC_*_CALC constants, with 10 slots from 0 to 9; slot 0
            // and Cpm are always left at 0.0.
            double[] capability = new double[SPC_PPK_CALC+1];
            for (int i=0;i<capability.Length;i++)
            {
                capability[i] = 0.0;
            }
            if (SPCChartBase.IsIndividualRangeChartType(spcDataVar.spcChartType))
                rangeStatType = SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC;

            mean = calculatedValueMeanSrc.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC);
            sigma = calculatedValueSigmaSrc.GetCalculatedValueStatistic(rangeStatType) / d2;
            if (Math.Abs(sigma) > 1.0E-30)
            {
                capability[SPC_CP_CALC] = (usl - lsl) / (6.0 * sigma);
                capability[SPC_CPL_CALC] = (mean - lsl) / (3.0 * sigma);
                capability[SPC_CPU_CALC] = (usl - mean) / (3.0 * sigma);
                capability[SPC_CPK_CALC] = Math.Min(capability[SPC_CPL_CALC], capability[SPC_CPU_CALC]);
            }
            // sigma is reused here for the total sigma; mean is still the mean used by
            // the P indices.
            sigma = spcDataVar.GetTotalSampleSigma();
            if (Math.Abs(sigma) > 1.0E-30)
            {
                capability[SPC_PP_CALC] = (usl - lsl) / (6.0 * sigma);
                capability[SPC_PPL_CALC] = (mean - lsl) / (3.0 * sigma);
                capability[SPC_PPU_CALC] = (usl - mean) / (3.0 * sigma);
                capability[SPC_PPK_CALC] = Math.Min(capability[SPC_PPL_CALC], capability[SPC_PPU_CALC]);
            }
            return capability;
        }

       /// <summary>
       /// Calculates the current value of the selected process capability and stores it in the history of current values.
       /// </summary>
       /// <param name="samples">samples of a single subgroup or a single individuals sample</param>
       /// <returns>The calculated process capability.</returns>
        public double SetProcessCapabilityValue(DoubleArray samples)
        {
            // Both sources get the same subgroup, so their histories stay index-aligned with
            // currentValues, which Delete relies on.
            calculatedValueMeanSrc.SetCalculatedValue(samples, samples.Length);
            calculatedValueSigmaSrc.SetCalculatedValue(samples, samples.Length);
            // The stored sampleSize, not samples.Length, selects d2.
            double cp = CalculateProcessCapabilityValue(lSLValue,uSLValue,calculationType, sampleSize);
            currentValue = cp;
            currentValues.Add(currentValue);
            validValueFlags.Add(true);
            if(calculatedValueWrapper!=null)
                calculatedValueWrapper.SaveCalculatedValue(currentValue);
            return cp;
        }

        /// <summary>
        /// Set sampled values manually, without calculating the process capability.
        /// </summary>
        /// <param name="samples">samples of a single subgroup or a single individuals sample</param>
        public void SetProcessCapabilitySamples(DoubleArray samples)
        {
            // This adds to the source histories without adding to currentValues, so afterward the
            // indexes no longer line up for Delete.
            calculatedValueMeanSrc.SetCalculatedValue(samples, samples.Length);
            calculatedValueSigmaSrc.SetCalculatedValue(samples, samples.Length);
        }
        /// <summary>
        /// Deletes the current value of process capability
        /// </summary>
        /// <returns>Index of the deleted value.</returns>
        public int Delete()
        {
            int index = 0;
            // An empty history returns 0, the same value as deleting the only entry.
            if (currentValues.Length <= 0)
                return 0;
            index = currentValues.Length - 1;
            // The same index is removed from all four histories, which assumes they have equal
            // lengths.
            calculatedValueMeanSrc.calculatedValues.Delete(index);
            calculatedValueSigmaSrc.calculatedValues.Delete(index);
            currentValues.Delete(index);
            validValueFlags.Delete(index);
            return index;
        }
        /// <summary>
        /// Determines if the value at the specified index to the currentValues array is valid.
        /// </summary>
        /// <param name="index">Subscript of which to determine validity.</param>
        /// <returns>The stored valid flag at the supplied index, true if the index is out of range.</returns>
        public bool IsValueValid(int index)
        {
            bool validFlag = true;
            // An out-of-range index counts as valid.
            if (index >= 0 && index < validValueFlags.Length)
                validFlag = validValueFlags[index];
            return validFlag;
        }
        /// <summary>
        /// The description of these process capability parameters that appears in the parameter tool tips.
        /// </summary>
        public String ValueDescription
        {
            get
            {
                return valueDescription;
            }

            set
            {
                this.valueDescription = value;
            }

        }
        /// <summary>
        ///  The currently selected process capability.
        ///  <para>
        ///   User selects the type of process capability record with SetProcessCapabilityRecord(...,int pctype,...)
        ///  </para> 
        /// </summary>
        public int CalculationType
        {
            get
            {
                return calculationType;
            }
            set
            {
                this.calculationType = value;
            }

        }
        /// <summary>
        /// Last calculated value of the SelectedProcessCapability.
        /// </summary>
        public double CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
                // Setting the property also adds the value to the history, but does not add to
                // validValueFlags, so the two histories can drift apart.
                currentValues.Add(currentValue);
            }

        }
        /// <summary>
        /// Calculated current vaues of the selected process capability.
        /// </summary>
        public double[] CurrentValues
        {
            get
            {
                return currentValues.GetElements();
            }
            set
            {
                // Only overwrites existing entries; extra input values are ignored and the history
                // never grows here.
                for (int i = 0; i < value.Length; i++)
                {
                    if (i < currentValues.Length)
                        currentValues[i] = value[i];
                }
            }

        }
        /// <summary>
        /// Valid flag for current value of the selected process capability.
        /// </summary>
        public BoolArray ValidValueFlags
        {
            get { return validValueFlags; }
        }
        /// <summary>
        /// Lower specification limit (or process control limit) for the process capability parameter.
        /// </summary>
        public double LSLValue
        {
            get
            {
                return lSLValue;
            }
            set
            {
                this.lSLValue = value;
            }

        }
        /// <summary>
        ///  Upper specification limit (or process control limit) for the process capability parameter.
        /// </summary>
        public double USLValue
        {
            get
            {
                return uSLValue;
            }
            set
            {
                this.uSLValue = value;
            }

        }
        /// <summary>
        /// Get the defaultProcessCapabilityStrings
        /// <para>
        ///   User selects the process capability with SetProcessCapabilityRecord(...,int pctype,...)
        /// </para>
        /// </summary>
        public static string[] DefaultProcessCapabilityStrings
        {
            get
            {
                return defaultProcessCapabilityStrings;
            }
        }
    }
}
