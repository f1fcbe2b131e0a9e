// Stand-in for the charting library com.ixnerel.chart2dwpf6: named by a using alias only.
namespace com.ixnerel.chart2dwpf6
{
    public class UIElementCartesianChart
    {
    }
}
