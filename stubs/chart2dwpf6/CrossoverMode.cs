// Stand-in for the charting library com.ixnerel.chart2dwpf6: how axis labels show a change of day, month...
using System;

namespace com.ixnerel.chart2dwpf6
{
    public static class CrossoverMode
    {
        /// <summary>The crossover text is appended as a second label line.</summary>
        public const int APPEND_LABEL = 1;
    }
}
