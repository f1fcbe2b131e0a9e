namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Placeholder for the parameters of a control chart. SPCChartBase only holds a field of this
    /// type; no member of it is used.
    /// </summary>
    public class ControlChartParameters
    {
    }
}
