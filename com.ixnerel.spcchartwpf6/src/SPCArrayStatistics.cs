using System;
using com.ixnerel.chart2dwpf6;
using WpfCartesianChart = com.ixnerel.chart2dwpf6.UIElementCartesianChart;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Static statistics helpers that treat double.MaxValue as a gap marker: every routine that
    /// calls RemoveInvalidValues ignores such entries, so a gap never counts toward n, sums or
    /// ranks.
    /// </summary>
    public class SPCArrayStatistics : ChartObj
    {
        /// <summary>
        /// Shared by every caller in the process, so setting VarUseN changes the denominator of
        /// every variance and standard deviation call that takes no useN argument.
        /// </summary>
        static bool varUseN;

        public SPCArrayStatistics()
        {
       }

        /// <summary>
        /// Create a clone of this SPCArrayStatistics object.
        /// </summary>
        /// <returns>A clone copy of this object.</returns>
        override public Object Clone() // Clone the object
        {
            // The class holds no instance state, so a fresh object is a complete copy.
            return new SPCArrayStatistics();
        }

        /// <summary>
        /// Get sum of all valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray.</param>
        /// <returns>Sum.</returns>
        static public double GetSum(DoubleArray r)
        {
            int i, length;
            double XSUM;
            DoubleArray datavalues;

            XSUM = 0.0;
            // Gaps are dropped first; an array of only gaps or no values returns 0.0.
            datavalues = RemoveInvalidValues(r);
            length = datavalues.Length;
            if (length > 0)
            {
                for (i = 0; i < length; i++)
                {
                    XSUM = XSUM + datavalues[i];
                }
            }
            return (XSUM);
        }

        /// <summary>
        /// Get sum of all valid values in double[].
        /// </summary>
        /// <param name="r">Double Array.</param>
        /// <returns>Sum.</returns>
        static public double GetSum(double[] r)
        {
            return (GetSum(new DoubleArray(r)));
        }

        /// <summary>
        /// Get mean of all valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray.</param>
        /// <returns>Mean value.</returns>
        static public double GetMean(DoubleArray r)
        {
            int length;
            double XMEAN;
            DoubleArray datavalues;
            XMEAN = 0.0;
            datavalues = RemoveInvalidValues(r);
            length = datavalues.Length;
            if (length > 0)
            {
                // An empty or all-gap input returns 0.0 rather than dividing by zero, so a mean of
                // 0 does not prove the data averaged to zero.
                XMEAN = SPCArrayStatistics.GetSum(datavalues) / length;
            }
            return (XMEAN);
        }

        /// <summary>
        /// Get mean of all valid values in double[].
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <returns>Mean value</returns>
        static public double GetMean(double[] r)
        {
            return (GetMean(new DoubleArray(r)));
        }

        /// <summary>
        /// Get range of all valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray.</param>
        /// <returns>Range calculated from max and minin values.</returns>
        static public double GetRange(DoubleArray r)
        {
            double range;
            DoubleArray datavalues;

            range = 0.0;
            datavalues = RemoveInvalidValues(r);
            if (datavalues.Length > 0)
            {
                // With one valid value the maximum equals the minimum and the range is 0.0.
                range = ChartSupport.GetMaximum(datavalues) - ChartSupport.GetMinimum(datavalues);
            }
            return (range);
        }

        /// <summary>
        /// Get range of all valid values in double[].
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <returns>Range calculated from max and minin values.</returns>
        static public double GetRange(double[] r)
        {
            return (GetRange(new DoubleArray(r)));
        }

        /// <summary>
        /// Get SSQ(sum of squares) from all valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray.</param>
        /// <returns>Sum of squares.</returns>
        static public double GetSSQ(DoubleArray r)
        {
            int i, n;
            double XSSQ;
            DoubleArray y;
            XSSQ = 0.0;
            y = RemoveInvalidValues(r);
            n = y.Length;
            if (n > 0)
            {
                for (i = 0; i < n; i++)
                {
                    // Squares are of raw values, not deviations from the mean; GetVariance
                    // subtracts n times the squared mean afterwards.
                    XSSQ += (y[i] * y[i]);
                }
            }
            return (XSSQ);
        }

        /// <summary>
        /// Get SSQ(sum of squares) from all valid values in double[].
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <returns>Sum of squares.</returns>
        static public double GetSSQ(double[] r)
        {
            return (GetSSQ(new DoubleArray(r)));
        }

        /// <summary>
        /// Calculate standard deviation from the valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray</param>
        /// <returns>standard deviation.</returns>
        static public double GetStandardDeviation(DoubleArray r)
        {
            // Uses the shared VarUseN setting to choose n or n-1.
            return (Math.Sqrt(GetVariance(r)));
        }

        /// <summary>
        /// Calculate standard deviation from the values in double[].
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <returns>standard deviation.</returns>
        static public double GetStandardDeviation(double[] r)
        {
            return (GetStandardDeviation(new DoubleArray(r)));
        }

        /// <summary>
        /// Calculate standard deviation from the valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray</param>
        /// <param name="useN">If set to true, the denominator used in calculation is n, otherwise n-1. If set to true, the calculated standard deviation is a biased value. Otherwise, the calculated standard deviation is an unbiased value </param>
        /// <returns>Standard deviation.</returns>
        static public double GetStandardDeviation(DoubleArray r, bool useN)
        {
            return (Math.Sqrt(GetVariance(r, useN)));
        }

        /// <summary>
        /// Calculate standard deviation from the values in double[].
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <param name="useN">If set to true, the denominator used in calculation is n, otherwise n-1. If set to true, the calculated standard deviation is a biased value. Otherwise, the calculated standard deviation is an unbiased value</param>
        /// <returns>Standard deviation.</returns>
        static public double GetStandardDeviation(double[] r, bool useN)
        {
            return (GetStandardDeviation(new DoubleArray(r), useN));
        }

        /// <summary>
        /// Get the length of an array that contains only valid values(not double.MaxValue).
        /// </summary>
        /// <param name="r">DoubleArray</param>
        /// <returns>Length of the valid values.</returns>
        static public int GetArrayValidLength(DoubleArray r)
        {
            int i, n, length;

            n = r.Length;
            length = 0;
            for (i = 0; i < n; i++)
            {
                // Only exact double.MaxValue counts as a gap; NaN and infinities are counted as
                // valid.
                if (r[i] == double.MaxValue)
                    continue;
                else
                    length++;
            }
            return (length);
        }

        /// <summary>
        /// Remove double.MaxValue from the DoubleArray
        /// </summary>
        /// <param name="r">DoubleArray</param>
        /// <returns>A DoubleArray that contains only valid values(not double.MaxValue).</returns>
        static public DoubleArray RemoveInvalidValues(DoubleArray r)
        {
            int i, n;
            DoubleArray y;
            n = r.Length;
            // Returns a new array, so the caller's array keeps its gap markers.
            y = new DoubleArray();
            for (i = 0; i < n; i++)
            {
                if (r[i] == double.MaxValue)
                    continue;
                else
                    y.Add(r[i]);
            }
            return (y);
        }

        /// <summary>
        /// Variance of all valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray</param>
        /// <param name="useN">If set to true, the denominator used in calculation is n, otherwise n-1. If set to true, the calculated variance is a biased value. Otherwise, the calculated variance is an unbiased value.</param>
        /// <returns>Variance.</returns>
        static public double GetVariance(DoubleArray r, bool useN)
        {
            double x;
            double xbar, xvar;

            int n;
            x = 0.0;
            xbar = 0.0;
            xvar = 0.0;
            DoubleArray y;
            // Remove invalid values, if any
            y = RemoveInvalidValues(r);
            n = y.Length;
            int div;
            // With useN false, one valid value gives div 0 and the result is 0.0 instead of a
            // division by zero; with no valid values both modes return 0.0.
            div = useN ? n : n - 1;
            if (div > 0)
            {
                x = GetSSQ(y);
                xbar = GetMean(y);
                // Shortcut form (SSQ - n*mean^2)/div. Example for 2, 4, 6 with n-1: SSQ 56,
                // n*mean^2 48, variance 8/2 = 4.
                xvar = ((x - n * xbar * xbar) / div);
                // Rounding in the shortcut can leave a tiny negative result when the values are
                // nearly equal; taking the absolute value keeps Math.Sqrt in GetStandardDeviation
                // from returning NaN.
                xvar = Math.Abs(xvar);
            }
            return (xvar);
        }

        static public bool VarUseN
        {
            get
            {
                return (varUseN);
            }
            set
            {
                varUseN = value;
            }
        }

        /// <summary>
        /// Variance of all valid values in DoubleArray. The class property VarUseN is used to determine if the denominator in calculation is n or n-1.
        /// </summary>
        /// <param name="r">DoubleArray</param>
        /// <returns>Variance.</returns>
        static public double GetVariance(DoubleArray r)
        {
            return (GetVariance(r, varUseN));
        }

        /// <summary>
        /// Variance of all valid values in double[].
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <param name="useN">If set to true, the denominator used in calculation is n, otherwise n-1. If set to true, the calculated variance is a biased value. Otherwise, the calculated variance is an unbiased value.</param>
        /// <returns>Variance.</returns>
        static public double GetVariance(double[] r, bool useN)
        {
            return (GetVariance(new DoubleArray(r), useN));
        }

        /// <summary>
        /// Variance of all valid values in double[]. The class property VarUseN is used to determine if the denominator in calculation is n or n-1.
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <returns>Variance.</returns>
        static public double GetVariance(double[] r)
        {
            return (GetVariance(r, varUseN));
        }

        /// <summary>
        /// Sort DoubleArray in ascending order.
        /// </summary>
        /// <param name="r">DoubleArray</param>
        static public void Sort(DoubleArray r)
        {
            // Comb sort in place: the gap shrinks by a factor of 1.3 each pass, and passes
            // continue until the gap is 1 and a pass makes no swap.
            int count, j, k, gap, length;
            double temp, temp1;
            length = r.Length;
            // Empty input is left unchanged.
            if (length <= 0)
                return;
            gap = length;
            do
            {
                gap = (int)((float)gap / 1.3);
                if (gap == 0)
                    gap = 1;
                else
                {
                    // Gaps of 9 or 10 are bumped to 11, a known comb sort variant that shortens
                    // the later passes.
                    if ((gap == 9) || (gap == 10))
                        gap = 11;
                }
                count = 0;
                k = length - gap;
                for (j = 0; j < k; j++)
                {
                    temp1 = r[j + gap];
                    temp = r[j];
                    if (temp1 < temp)
                    {
                        r[j + gap] = temp;
                        r[j] = temp1;
                        count++;
                    }
                }
            } while ((count != 0) || (gap > 1));
        }
        
        /// <summary>
        /// Sort DoubleArray
        /// </summary>
        /// <param name="r">DoubleArray</param>
        /// <param name="ascending">true: sort in ascending order; false:sort in descending order.</param>
        static public void Sort(DoubleArray r, bool ascending)
        {
            // create a copy and sort it
            DoubleArray temp;
            // Sorts a copy and writes it back, so the caller's array object keeps its identity and
            // is reordered in place.
            temp = (DoubleArray)r.Clone();
            SPCArrayStatistics.Sort(temp);
            for (int i = 0; i < r.Length; i++)
            {
                if (ascending)
                    r[i] = temp[i];
                else
                    r[i] = temp[temp.Length - i - 1];
            }
        }

        /// <summary>
        /// Sort double[] in ascending order.
        /// </summary>
        /// <param name="r">Double array.</param>
        static public void Sort(double[] r)
        {
            DoubleArray temp = new DoubleArray(r);
            // DoubleArray is built from r and sorted, then copied back element by element so r
            // itself ends up ordered.
            SPCArrayStatistics.Sort(temp);
            for (int i = 0; i < r.Length; i++)
                r[i] = temp[i];
        }

        /// <summary>
        /// Sort double[]
        /// </summary>
        /// <param name="r">Double array.</param>
        /// <param name="ascending">true: sort in ascending order; false:sort in descending order.</param>
        static public void Sort(double[] r, bool ascending)
        {
            DoubleArray temp = new DoubleArray(r);
            SPCArrayStatistics.Sort(temp);
            for (int i = 0; i < r.Length; i++)
            {
                if (ascending)
                    r[i] = temp[i];
                else
                    r[i] = temp[temp.Length - i - 1];
            }
        }

        /// <summary>
        /// Calculate median from all valid values in DoubleArray.
        /// </summary>
        /// <param name="r">DoubleArray.</param>
        /// <returns>Median value.</returns>
        static public double GetMedian(DoubleArray r)
        {
            double median;
            int length, iseven, nmid;
            DoubleArray datavalues;
            median = 0.0;
            // Gaps are removed before sorting, so they never become the middle value; empty input
            // returns 0.0.
            datavalues = RemoveInvalidValues(r);
            length = datavalues.Length;
            if (length > 0)
            {
                if ((length % 2) != 0)
                    iseven = 0;
                else
                    iseven = 1;
                SPCArrayStatistics.Sort(datavalues);
                // nmid is the lower middle index. Example: length 4 gives nmid 1 and the mean of
                // elements 1 and 2; length 5 gives nmid 2.
                nmid = ((length + 1) / 2) - 1;
                if (iseven == 1)
                {
                    median = (datavalues[nmid] + datavalues[nmid + 1]) / 2.0;
                }
                else
                {
                    median = datavalues[nmid];
                }
            }
            return (median);
        }

        /// <summary>
        /// Calculate median from values in double[].
        /// </summary>
        /// <param name="r">DoubleArray.</param>
        /// <returns>Median value.</returns>
        static public double GetMedian(double[] r)
        {
            return (GetMedian(new DoubleArray(r)));
        }

        /// <summary>
        /// Counts valid values into bins, where bin i covers freqlimits[i] up to but not including
        /// freqlimits[i+1]. freqlimits must be ascending with at least two entries; values outside
        /// all bins, including one equal to the last limit, are not counted.
        /// </summary>
        static public void CalcFrequencyBins(DoubleArray datavalues, DoubleArray freqlimits, DoubleArray bins)
        {
            int index, n;
            DoubleArray xdatarray;
            xdatarray = SPCArrayStatistics.RemoveInvalidValues(datavalues);
            n = xdatarray.Length;
            index = 0;

            SPCArrayStatistics.Sort(xdatarray);

            // Bins are incremented rather than cleared, so any counts the resized array already
            // holds are added to.
            bins.Resize(freqlimits.Length - 1);
            for (int i = 0; i < xdatarray.Length; i++)
            {
                index = 0;
                do
                {
                    if ((xdatarray[i] >= freqlimits[index]) && (xdatarray[i] < freqlimits[index + 1]))
                        break;
                    index++;
                } while (index < bins.Length);
                if (index < bins.Length)
                    bins[index] = bins[index] + 1;
            }
        }

        /// <summary>
        /// Approximate inverse of the standard normal CDF using a rational formula in t = sqrt(-2
        /// ln p). Results are clamped to plus or minus 3.09052 outside 0.001 to 0.999, which also
        /// keeps Math.Log away from p = 0 or 1.
        /// </summary>
        static public double InverseNormP(double p)
        {
            double t;   // Intermediate results
            double t2;  // Intermediate results
            double t3;  // Intermediate results

            double z;   // value to be returned

            double i;   // intermediate value for p>0.5
            double j;   // intermediate value for p>0.5
            double k;   // intermediate value for p>0.5

            double[] c = new double[3] { 2.515517, 0.802853, 0.010328 };
            double[] d = new double[3] { 1.432788, 0.189269, 0.001308 };

            z = 0.0;

            // If p is extremely small, return a value guaranteed to be outside the range
            if (p < 0.001)
            {
                z = -3.09052;
            }
            // If p is quite small use the low p algorithm
            else if (p <= 0.500)
            {
                t = Math.Sqrt(-2.00 * Math.Log(p));
                t2 = t * t;
                t3 = t2 * t;

                i = c[0] + c[1] * t + c[2] * t2;
                j = 1.00 + d[0] * t + d[1] * t2 + d[2] * t3;

                // Lower tail gives a negative z; the upper branch mirrors it using 1 - p, so p 0.5
                // maps to about 0.
                z = -(t - i / j);
            }
            // if large then use the same algorithm on a transformed scale
            else if (p <= 0.999)
            {
                k = 1.00 - p;

                t = Math.Sqrt(-2.00 * Math.Log(k));
                t2 = t * t;
                t3 = t2 * t;

                i = c[0] + c[1] * t + c[2] * t2;
                j = 1.00 + d[0] * t + d[1] * t2 + d[2] * t3;

                z = t - i / j;
            }
            else
            {
                // p is extremely close to 1
                z = 3.09052;
            }
            return (z);
        }

        /// <summary>
        /// Standard normal CDF from a rational polynomial for |z| below 7.071 and a continued
        /// fraction beyond it; both give the upper tail area for |z|, which is flipped for
        /// non-negative z.
        /// </summary>
        static public double NormP(double z)
        {
            double termabs;       // ABSolute value of Z
            double p;             // result to be returned

            // Coefficients for the formula
            double p0 = 220.2068679123761;
            double p1 = 221.2135961699311;
            double p2 = 112.0792914978709;
            double p3 = 33.91286607838300;
            double p4 = 6.373962203531650;
            double p5 = 0.7003830644436881;
            double p6 = 0.03526249659989109;

            double q0 = 440.4137358247522;
            double q1 = 793.8265125199484;
            double q2 = 637.3336333788311;
            double q3 = 296.5642487796737;
            double q4 = 86.78073220294608;
            double q5 = 16.06417757920695;
            double q6 = 1.755667163182642;
            double q7 = 0.08838834764831845;

            double cutoff = 7.071;

            double root2pi = 2.506628274631001;

            termabs = Math.Abs(z);
            //  Check tolerance
            if (z > 37.0)
            {
                p = 1.0;
            }
            else if (z < -37.0)
            {
                p = 0.0;
            }
            else
            {
                double exponen = Math.Exp((-0.5) * termabs * termabs);
                double pdf = exponen / root2pi;
                if (termabs < cutoff)
                {
                    p = exponen * ((((((p6 * termabs + p5) * termabs + p4) * termabs + p3) * termabs + p2) * termabs + p1) * termabs + p0) / (((((((q7 * termabs + q6) * termabs + q5) * termabs + q4) * termabs + q3) * termabs + q2) * termabs + q1) * termabs + q0);

                }
                else
                {
                    p = pdf / (termabs + 1.0 / (termabs + 2.0 / (termabs + 3.0 / (termabs + 4.0 / (termabs + 0.65)))));
                }
                if (z >= 0.0)
                    p = 1.0 - p;
            }
            return (p);
        }

        /// <summary>
        /// Faster, lower-precision normal CDF using a fifth-order polynomial in K; the upper-tail
        /// value for |X| is reflected for negative X.
        /// </summary>
        static public double NormCDF(double X)
        {
            double A1 = 0.31938153;
            double A2 = -0.356563782;
            double A3 = 1.781477937;
            double A4 = -1.8212515978;
            double A5 = 1.330274429;

            double RSQRT2PI = 0.39894228040143;
            double CDF;
            double L;
            double K;

            L = X;
            if (X < 0)
            {
                L = -L;
            }
            K = 1.0 / (1.0 + 0.2316419 * L);
            CDF = 1.0 - RSQRT2PI * Math.Exp(-0.5 * L * L) *
                (A1 * K + A2 * Math.Pow(K, 2.0) + A3 * Math.Pow(K, 3.0) + A4 * Math.Pow(K, 4.0) + A5 * Math.Pow(K, 5.0));

            if (X < 0)
            {
                CDF = 1.0 - CDF;
            }

            return (CDF);
        }

        /// <summary>
        /// Poisson cumulative probability P(count &lt;= X) for mean ALAMBA, computed as the
        /// chi-square upper tail with 2(X+1) degrees of freedom at 2*ALAMBA. Negative X or a mean
        /// at or below 1e-6 returns 0.
        /// </summary>
        static public double PoissonCumDistribution(int X, double ALAMBA)
        {
            double XSQRT;
            double TOL;
            double TERM;
            double TSQROOT;
            double TERMN;
            double XPBR;
            int XKONT, I1, I2;
            int J;
            int KJF;
            int mod;


            // initialise
            TERM = 0;
            XPBR = 0;

            if ((X >= 0) && (ALAMBA > 1.0E-6))
            {
                TOL = ALAMBA;
                TOL = 2.0 * TOL;
                XKONT = X;
                XKONT = 2 * (XKONT + 1);
                XSQRT = Math.Sqrt(TOL);

                // XKONT is always even here, so the odd branch below is not taken for whole-number
                // input.
                mod = XKONT - 2 * (XKONT / 2);
                if (mod != 0)
                {
                    // start from 0 iteration
                    XPBR = 0;
                    TERM = 1.0 / XSQRT;
                    I1 = 1;
                    I2 = XKONT - 1;
                }
                else
                {
                    XPBR = 1.0;
                    TERM = 1.0;
                    I1 = 2;
                    I2 = XKONT - 2;
                }
                if (I1 <= I2)
                {
                    J = I1;
                    // Even degrees of freedom: the sum of (lambda^k / k!) terms, built by
                    // multiplying TERM by 2*lambda / J with J = 2, 4, 6. Example with X = 1: a sum
                    // of 1 + lambda, then multiplied by e^-lambda.
                    for (KJF = I1; KJF <= I2; KJF += 2)
                    {   // begin of loop
                        TERMN = J;
                        TERM = TERM * (TOL / TERMN);
                        XPBR = XPBR + TERM;
                        J = J + 2;
                    }
                }
                // now already got cumulative chi-distribution
                XPBR = XPBR * Math.Exp(-TOL / 2.0);

                // transform to normal if anything odd
                if (mod != 0)
                {
                    TSQROOT = Math.Sqrt(2.0 / Math.PI);
                    XPBR = TSQROOT * XPBR;
                    TERMN = NormCDF(XSQRT);
                    XPBR += 2.0 * (1.0 - TERMN);
                }
            }
            return (XPBR);
        }

        /// <summary>
        /// Chi-square CDF with NU degrees of freedom. X at or below 0 gives 0; values far out in
        /// either tail return exactly 0 or 1. Below 1000 degrees of freedom an exact series is
        /// used; above it, normal approximations are used.
        /// </summary>
        static public double ChiSqrCumDistribution(double X, int NU)
        {
            double C;
            double XSQRT;
            double A;
            double SCALE;
            double VLOW;
            double XPDF;
            double ALOG;
            double VARLOW;
            double STOAX;
            double NUMERP;
            double NUMERS;
            double NUMERT;
            double TERM;
            double NUDY;
            double NUDY2;
            double NUDY3;
            double NUNO;
            double NKPP;
            double ONETHIRD = 0.33333333333333;
            int limit = 1000;
            int q2, r1, KJL;
            bool odd;
            double sumi, Y1;

            XPDF = 0.0;
            C = X;
            VLOW = NU;

            // calculate
            if (X <= 0)
            {
                XPDF = 0;
            }
            else
            {
                NUNO = NU;
                SCALE = Math.Sqrt(2.0 * NUNO);
                // VARLOW is the distance from the mean NU in standard deviations sqrt(2*NU); it
                // only chooses the saturation cutoffs.
                VARLOW = (C - NUNO) / SCALE;
                // deal with extreme low values
                if ((NU < 10) && (VARLOW < -200))
                    XPDF = 0;
                else if ((NU >= 10) && (VARLOW < -100))
                    XPDF = 0;
                else if ((NU < 10) && (VARLOW > 200))
                    XPDF = 1.0;
                else if ((NU >= 10) && (VARLOW > 100))
                    XPDF = 1.0;
                //deal with small values of NU
                else if (NU < limit)
                {
                    // do chi-sqr calc
                    XSQRT = Math.Sqrt(C);
                    // Odd degrees of freedom start from the half-integer term and add a normal
                    // tail correction; even degrees of freedom use a pure finite sum.
                    odd = (NU % 2) == 1;
                    if (odd)
                    {
                        // start from 0 iteration
                        sumi = 0.0;
                        TERM = 1.0 / XSQRT;
                        r1 = 1;
                        q2 = NU - 1;
                    }
                    else
                    {
                        // start from 1 iteration
                        sumi = 1.0;
                        TERM = 1.0;
                        r1 = 2;
                        q2 = NU - 2;
                    }
                    if (r1 <= q2)      // block of iterations
                    {
                        for (KJL = r1; KJL <= q2; KJL += 2)
                        {   // begin of loop
                            NUDY = KJL;
                            TERM = TERM * (C / NUDY);
                            sumi = sumi + TERM;
                        }
                    }
                    // now already got cumulative chi-distribution
                    sumi = sumi * Math.Exp(-C / 2.0);

                    // transform to normal if anything odd
                    if (odd)
                    {
                        sumi = Math.Sqrt(2.0 / Math.PI) * sumi;
                        Y1 = NormCDF(XSQRT);
                        sumi += 2.0 * (1.0 - Y1);
                    }
                    // The series gives the upper tail, so it is subtracted from 1 to give the CDF.
                    XPDF = 1.0 - sumi;
                }
                // deal with large Nu
                else if ((NU >= limit) && (X <= VLOW))
                {
                    ALOG = 4.5 * NUNO;

                    // Wilson-Hilferty cube-root transform to a standard normal variate, used at or
                    // below the mean.
                    A = (Math.Pow((C / NUNO), ONETHIRD) - 1.0 + 1.0 / ALOG) * Math.Sqrt(ALOG);
                    XPDF = NormCDF(A);
                }
                else if ((NU >= limit) && (X > VLOW))
                {
                    // Above the mean, a signed-root expansion in powers of sqrt(2/NU) is used; C >
                    // NUNO keeps the Math.Sqrt argument positive.
                    NUMERS = Math.Sqrt(C - NUNO - NUNO * Math.Log((C / NUNO)));
                    NKPP = Math.Sqrt(2.0 / NUNO);

                    NUDY = NUMERS;
                    NUDY2 = Math.Pow(NUMERS, 2.0);
                    NUDY3 = Math.Pow(NUMERS, 3.0);
                    NUMERP = ONETHIRD * NKPP;
                    NUMERT = -0.02777777777778 * NUDY * Math.Pow(NKPP, 2.0);
                    TERM = -0.00061728395061 * (NUDY2 + (-13.0)) * Math.Pow(NKPP, 3.0);
                    A = 0.00018004115226 * (6.0 * NUDY3 + 17.0 * NUDY) * Math.Pow(NKPP, 4.0);
                    STOAX = NUMERS + NUMERP + NUMERT + TERM + A;
                    // transform to X-AXIS using normal distribution
                    XPDF = NormCDF(STOAX);
                }
            }
            return (XPDF);
        }

    }
}
