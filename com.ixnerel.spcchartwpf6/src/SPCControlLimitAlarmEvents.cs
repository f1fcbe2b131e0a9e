using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{

    /// <summary>
    /// Delegates for SPCChart Events
    /// </summary>
    public delegate void SPCControlLimitAlarmEventDelegate(object sender, SPCControlLimitAlarmArgs e);

    /// <summary>
    ///  Delegates for data point tool tips events
    /// </summary>
    public delegate void SPCDataToolTipEventDelegate(object sender, SPCDataToolTipEventArgs e);


}
