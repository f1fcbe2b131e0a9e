using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// SPCSampledValueRecord is used to store a a value from every sample in the data. It stores the value without the complete sample set, unlile the SPCCalculatedValueRecord which stores the all of the data for every sample.
    /// </summary>
    public class SPCSampledValueRecord : ChartObj
    {

        /// <summary>
        /// description of the value
        /// </summary>
        internal string valueDescription = "";
        /// <summary>
        /// current value of the statistic
        /// </summary>
        internal double sampledValue = 0.0;
        /// <summary>
        /// indexed history values of the statistic
        /// </summary>
        internal DoubleArray sampledValues = new DoubleArray();

        /// <summary>
        /// Fills the target record with the values in the supplied source record (***does not reference the source****)
        /// </summary>
        /// <param name="source">Source to clone is...</param>
        public void Copy(SPCSampledValueRecord source)
        {
            // Unlike SPCProcessCapabilityRecord.Copy, this one also copies the base ChartObj
            // state.
            if (source != null)
            {
                base.Copy(source);
                valueDescription = source.valueDescription;
                sampledValues = (DoubleArray)source.sampledValues.Clone();
                sampledValue = source.sampledValue;
            }
        }
        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>The copy.</returns>
        public override System.Object Clone()
        {
            SPCSampledValueRecord t = new SPCSampledValueRecord();
            t.Copy(this);
            return t;
        }
        /// <summary>
        /// Resets all current calculated statistics to zero.
        /// </summary>
        public void Reset()
        {
            if (sampledValues != null) sampledValues.Clear();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="initialvalue">initial value of the statistic</param>
        /// <param name="description">description of the value</param>
        public SPCSampledValueRecord(double initialvalue, string description)
        {
            valueDescription = description;
            sampledValue = initialvalue;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="description">description of the value</param>
        public SPCSampledValueRecord(string description)
        {
            valueDescription = description;
        }
        /// <summary>
        /// constructor
        /// </summary>
        public SPCSampledValueRecord()
        {
        }

        /// <summary>
        /// Deletes the last sampled value.
        /// </summary>
        /// <returns>Index of the deleted value.</returns>
        public int Delete()
        {
            int index = 0;
            // An empty history returns 0, the same as deleting the single entry.
            if (sampledValues.Length <= 0)
                return 0;
            index = sampledValues.Length - 1;
            sampledValues.Delete(index);
            return index;
        }
        /// <summary>
        /// Sets the current value and adds it to the history.
        /// </summary>
        /// <param name="value">new sampled value</param>
        public void SetSampledValue(double value)
        {
            sampledValue = value;
            sampledValues.Add(sampledValue);
        }

        /// <summary>
        /// indexed history values of the statistic
        /// </summary>
        public double[] SampledValues
        {
            get
            {
                return sampledValues.GetElements();
            }
            set
            {
                // Entries past the current history length are dropped; the array is never resized.
                for (int i = 0; i < value.Length; i++)
                {
                    if (i < sampledValues.Length)
                        sampledValues[i] = value[i];
                }
            }
        }

        /// <summary>
        /// Calculates the selected statistic over the history of sampled values.
        /// </summary>
        /// <param name="stattype">type of the statistic</param>
        /// <returns>the calculated statistic</returns>
        public double GetCalculatedValueStatistic(int stattype)
        {
            // Works on a copy of the history, so the static calculation cannot change the stored
            // values.
            DoubleArray temparray = new DoubleArray();

            for (int i = 0; i < sampledValues.Length; i++)
            {
                temparray.Add(sampledValues[i]);
            }
            return (SPCCalculatedValueRecord.CalculateHistoryStatisticStatic(temparray, stattype));
        }


        /// <summary>
        /// current value of the statistic; setting it also adds it to the history
        /// </summary>
        public double SampledValue
        {
            get
            {
                return sampledValue;
            }
            set
            {
                // Every set adds to the history, even if the value is the same as before, so a
                // repeated value is recorded twice.
                sampledValue = value;
                sampledValues.Add(sampledValue);
            }

        }

        /// <summary>
        /// description of the value
        /// </summary>
        public string ValueDescription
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
    }
}
