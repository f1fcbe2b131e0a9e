using System;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Event data for a control limit alarm (SPCControlLimitAlarmEventDelegate): the limit record
    /// that raised the alarm and the chart data it was raised for.
    /// </summary>
    public class SPCControlLimitAlarmArgs : EventArgs
    {
        /// <summary>
        /// The control limit record in alarm.
        /// </summary>
        public SPCControlLimitRecord EventAlarm { get; set; }

        /// <summary>
        /// The chart data whose current value raised the alarm.
        /// </summary>
        public SPCControlChartData SPCSource { get; set; }

        public SPCControlLimitAlarmArgs(SPCControlChartData source, SPCControlLimitRecord alarm)
        {
            SPCSource = source;
            EventAlarm = alarm;
        }
    }
}
