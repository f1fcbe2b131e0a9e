/*
 * Computes upper and lower control limits for many SPC chart types from summary statistics that
 * the caller supplies. These cover variable charts (x-bar with range or sigma, median-range,
 * individual-range, moving range and moving sigma), time-weighted charts (EWMA, moving average,
 * CuSum) and attribute charts (percent, fraction, np, c, u and defects per million). The
 * table-driven methods all go through GetSPCControlParameter, which clamps the sample size into
 * the rows a static table holds and returns one factor from the column that the code selects.
 * Their clsigma overloads scale the gap between the limit and its centre by clsigma /
 * defaultControlLimitSigmaLevel. The EWMA, MA, CuSum and attribute clsigma overloads use clsigma
 * directly as the multiplier. That public static field is the only shared mutable state. Lower
 * limits of ranges, sigmas, counts and rates are floored at zero. Limits for means, medians,
 * individual values and the EWMA, MA and CuSum limits are not floored.
 */
using System;

using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Every member declared here is static and works only on its arguments and the lookup tables,
    /// so limits can be computed without creating an instance.
    /// </summary>
    public class SPCControlParameters : ChartObj
    {
        /// <summary>
        /// These codes select a factor in GetSPCControlParameter; they are switch keys, not array
        /// positions. SPC_A2, SPC_d2, SPC_D3 and SPC_D4 read columns 0 to 3 of XBarRParameters,
        /// SPC_A3, SPC_B3 and SPC_B4 read columns 0 to 2 of XBarSigmaParameters, and SPC_E2 reads
        /// column 0 of IndividualRangeParameters.
        /// </summary>
        public const int SPC_A2 = 1;    // Upper Control Limit Factor
        public const int SPC_d2 = 2;
        public const int SPC_D3 = 3;    // Lower Control Limit Factor
        public const int SPC_D4 = 4;    // Upper Control Limit Factor
        public const int SPC_A3 = 5;    // Upper Control Limit Factor
        public const int SPC_B3 = 6;    // Lower Control Limit Factor
        public const int SPC_B4 = 7;
        public const int SPC_E2 = 8;    // Upper Control Limit Factor for individual range

        /// <summary>
        /// The median codes read columns 0 to 2 of MedianRangeParameters, whose four rows cover
        /// sample sizes 2 to 5 only.
        /// </summary>
        public const int SPC_A2_MEDIAN = 20;    // for median-range chart
        public const int SPC_D3_MEDIAN = 21;
        public const int SPC_D4_MEDIAN = 22;

        // Sample size is from 2 to 25, and is the 0th element of the array

        // A2,d2,D3,D4
        private static double[,] XBarRParameters = {
 {      1.880	,     1.128	,     0.000	,     3.268	},
 {      1.023	,     1.693	,     0.000	,     2.574	},
 {      0.729	,     2.059	,     0.000	,     2.282	},
 {      0.577	,     2.326	,     0.000	,     2.114	},
 {      0.483	,     2.534	,     0.000	,     2.004	},
 {      0.419	,     2.704	,     0.076	,     1.924	},
 {      0.373	,     2.847	,     0.136	,     1.864	},
 {      0.337	,     2.970	,     0.184	,     1.816	},
 {      0.308	,     3.078	,     0.223	,     1.777	},
 {      0.285	,     3.173	,     0.256	,     1.744	},
 {      0.266	,     3.258	,     0.283	,     1.717	},
 {      0.249	,     3.336	,     0.307	,     1.693	},
 {      0.235	,     3.407	,     0.328	,     1.672	},
 {      0.223	,     3.472	,     0.347	,     1.653	},
 {      0.212	,     3.532	,     0.363	,     1.637	},
 {      0.203	,     3.588	,     0.378	,     1.622	},
 {      0.194	,     3.640	,     0.391	,     1.608	},
 {      0.187	,     3.689	,     0.403	,     1.597	},
 {      0.18		,     3.735	,     0.415	,     1.585	},
 {      0.173	,     3.778	,     0.425	,     1.575	},
 {      0.167	,     3.819	,     0.434	,     1.566	},
 {      0.162	,     3.858	,     0.443	,     1.557	},
 {      0.157	,     3.895	,     0.451	,     1.548	},
 {      0.153	,     3.931	,     0.459	,     1.541	}
                                  };

        // A3,B3,B4
        private static double[,] XBarSigmaParameters = {
 {      2.659	,     0.000	,     3.267		},
 {      1.954	,     0.000	,     2.568		},
 {      1.628	,     0.000	,     2.266		},
 {      1.427	,     0.000	,     2.089		},
 {      1.287	,     0.030	,     1.970		},
 {      1.182	,     0.118	,     1.882		},
 {      1.099	,     0.185	,     1.815		},
 {      1.032	,     0.239	,     1.761		},
 {      0.975	,     0.284	,     1.716		},
 {      0.927	,     0.321	,     1.679		},
 {      0.886	,     0.354	,     1.646		},
 {      0.850	,     0.382	,     1.618		},
 {      0.817	,     0.406	,     1.594		},
 {      0.789	,     0.428	,     1.572		},
 {      0.763	,     0.448	,     1.552		},
 {      0.739	,     0.466	,     1.534		},
 {      0.718	,     0.482	,     1.518		},
 {      0.698	,     0.497	,     1.503		},
 {      0.680	,     0.510	,     1.490		},
 {      0.663	,     0.523	,     1.477		},
 {      0.647	,     0.534	,     1.466		},
 {      0.633	,     0.545	,     1.455		},
 {      0.619	,     0.555	,     1.445		},
 {      0.606	,     0.565	,     1.435		}
                               };
        // just E2,D4
        private static double[,] IndividualRangeParameters = {
 {      2.66		,     3.268		},
 {      2.660	,     3.268		},
 {      1.772	,     2.574		},
 {      1.457	,     2.282		},
 {      1.290	,     2.114		},
 {      1.184	,     2.004		},
 {      1.109	,     1.924		},
 {      1.054	,     1.864		},
 {      1.010	,     1.816		},
 {      0.975	,     1.777		}
                                       };
        // A2,D3,D4
        private static double[,] MedianRangeParameters = {
 {      2.22		,     0.000		,     3.870		},
 {      1.260	,     0.000		,     2.750		},
 {      0.830	,     0.000		,     2.380		},
 {      0.710	,     0.000		,     2.180		}
                                       };


        /// <summary>
        /// Divisor in every clsigma overload of the table-driven methods and the multiplier in
        /// attribute limits computed without clsigma. At 3.0 a clsigma of 3 reproduces the unscaled
        /// limit; being public, static and writable, a change here affects every caller in the
        /// process.
        /// </summary>
        public static double defaultControlLimitSigmaLevel = 3.0; //3 sigma


        public SPCControlParameters()
            : base()
        {
        }

        /// <summary>
        /// Builds a fresh instance and copies this one into it through Copy; the lookup tables and
        /// defaultControlLimitSigmaLevel are static, so the clone shares them with every other
        /// instance.
        /// </summary>
        public override object Clone()
        {
            SPCControlParameters c = new SPCControlParameters();
            c.Copy(this);
            return c;
        }




        // samplesize has the actua sample size, not the position in the array so need to subtract 2 and by1 from the index
        // respectively.
        public static double GetSPCControlParameter(int samplesize, int param)
        {
            // Each case first clamps samplesize into the rows its table holds, then turns the size
            // into a zero-based row: size 2 is row 0 for the x-bar, sigma and median tables, size
            // 1 is row 0 for the E2 table. A param that matches no case leaves r at 0.0 without
            // any error.
            double r = 0.0;

            switch (param)
            {
                case SPC_A2:
                    // Example: samplesize 5 stays 5, reads row 3 and returns 0.577; samplesize 1
                    // is raised to 2 and reads row 0 (1.880); samplesize 40 is cut to 25 and reads
                    // row 23 (0.153). Without the clamp, sizes outside 2 to 25 would throw
                    // IndexOutOfRangeException.
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 25);
                    r = (XBarRParameters[samplesize - 2, 0]);
                    break;
                case SPC_d2:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 25);
                    r = (XBarRParameters[samplesize - 2, 1]);
                    break;
                case SPC_D3:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 25);
                    r = (XBarRParameters[samplesize - 2, 2]);
                    break;
                case SPC_D4:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 25);
                    r = (XBarRParameters[samplesize - 2, 3]);
                    break;
                case SPC_A3:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 25);
                    r = (XBarSigmaParameters[samplesize - 2, 0]);
                    break;
                case SPC_B3:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 25);
                    r = (XBarSigmaParameters[samplesize - 2, 1]);
                    break;
                case SPC_B4:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 25);
                    r = (XBarSigmaParameters[samplesize - 2, 2]);
                    break;


                // E2 uses its own range, 1 to 10, so the row is samplesize - 1; sizes 1 and 2 both
                // return 2.66.
                case SPC_E2:
                    samplesize = Math.Max(samplesize, 1);
                    samplesize = Math.Min(samplesize, 10);
                    r = (IndividualRangeParameters[samplesize - 1, 0]);
                    break;



                // Median factors stop at sample size 5: samplesize 3 reads row 1 (1.260), and any
                // size above 5 reads the size-5 row.
                case SPC_A2_MEDIAN:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 5);
                    r = (MedianRangeParameters[samplesize - 2, 0]);
                    break;
                // Every entry in this column is 0.000, so this case returns 0 for any sample size.
                case SPC_D3_MEDIAN:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 5);
                    r = (MedianRangeParameters[samplesize - 2, 1]);
                    break;
                case SPC_D4_MEDIAN:
                    samplesize = Math.Max(samplesize, 2);
                    samplesize = Math.Min(samplesize, 5);
                    r = (MedianRangeParameters[samplesize - 2, 2]);
                    break;
            }
            return r;
        }

        // UCL = XBarBar + A2*Rbar
        public static double XBarRangeCalculateXBarUCL(int samplesize, double xbar, double rbar)
        {
            // Example: samplesize 5, xbar 50, rbar 10 gives 50 + 10 * 0.577 = 55.77.
            double A2 = GetSPCControlParameter(samplesize, SPC_A2);
            return xbar + rbar * A2;
        }
        // UCL = XBarBar + A2*Rbar
        public static double XBarRangeCalculateXBarUCL(int samplesize, double xbar, double rbar, double clsigma)
        {
            // The half-width A2 * rbar is scaled by clsigma / defaultControlLimitSigmaLevel, so
            // with the default 3.0 a clsigma of 3 gives the same value as the overload above.
            // Example: samplesize 5, xbar 50, rbar 10, clsigma 2 gives 50 + 5.77 * 2 / 3 = 53.847.
            double A2 = GetSPCControlParameter(samplesize, SPC_A2);
            return xbar + rbar * A2 * (clsigma / defaultControlLimitSigmaLevel);
        }

        // LCL = XbarBar - A2*Rbar
        public static double XBarRangeCalculateXBarLCL(int samplesize, double xbar, double rbar)
        {
            // Not floored at zero, unlike the range limits. Example: samplesize 5, xbar 50, rbar
            // 10 gives 44.23.
            double A2 = GetSPCControlParameter(samplesize, SPC_A2);
            return xbar - rbar * A2;
        }
        // LCL = XbarBar - A2*Rbar
        public static double XBarRangeCalculateXBarLCL(int samplesize, double xbar, double rbar, double clsigma)
        {
            // Same scaling as the clsigma upper limit, applied below xbar; clsigma 2 with the
            // values above gives 46.153.
            double A2 = GetSPCControlParameter(samplesize, SPC_A2);
            return xbar - rbar * A2 * (clsigma / defaultControlLimitSigmaLevel);
        }

        // UCL = D4*Rbar
        public static double XBarRangeCalculateRangeUCL(int samplesize, double rbar)
        {
            // Example: samplesize 5 reads D4 2.114, so rbar 10 yields 21.14.
            double D4 = GetSPCControlParameter(samplesize, SPC_D4);

            return rbar * D4;
        }


        public static double XBarRangeCalculateRangeUCL(int samplesize, double rbar, double clsigma)
        {
            double D4 = GetSPCControlParameter(samplesize, SPC_D4);

            // Scales the gap between rbar and the table limit rbar * D4 rather than the limit
            // itself, so the centre stays at rbar. Example: samplesize 5, rbar 10, clsigma 2 gives
            // 10 + (21.14 - 10) * 2 / 3 = 17.427; clsigma 3 gives 21.14, as above.
            return rbar + (rbar * D4 - rbar) * (clsigma / defaultControlLimitSigmaLevel);
        }


        // LCL = D3*Rbar
        public static double XBarRangeCalculateRangeLCL(int samplesize, double rbar)
        {
            double r = 0.0;
            // D3 is 0.000 for sizes 2 to 6, so the limit is 0 there; from size 7 it is positive,
            // e.g. 0.076 * rbar.
            double D3 = GetSPCControlParameter(samplesize, SPC_D3);

            r = rbar * D3;
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }


        public static double XBarRangeCalculateRangeLCL(int samplesize, double rbar, double clsigma)
        {
            double r = 0.0;
            double D3 = GetSPCControlParameter(samplesize, SPC_D3);

            // Pulls the limit from rbar toward rbar * D3 by clsigma /
            // defaultControlLimitSigmaLevel. With D3 0 the result is rbar * (1 - clsigma / 3),
            // which turns negative for clsigma above 3 and is then floored to 0. Example: rbar 10,
            // clsigma 2 gives 3.333.
            r = rbar - (rbar - rbar * D3) * (clsigma / defaultControlLimitSigmaLevel);
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        // UCL = median + A2tilde*Rbar
        public static double MedianRangeCalculateMedianUCL(int samplesize, double median, double rbar)
        {

            // Uses the median-range A2 factor, limited to sample sizes 2 to 5. Example: samplesize
            // 3, median 20, rbar 4 gives 20 + 4 * 1.260 = 25.04.
            double A2M = GetSPCControlParameter(samplesize, SPC_A2_MEDIAN);
            return median + rbar * A2M;
        }


        public static double MedianRangeCalculateMedianUCL(int samplesize, double median, double rbar, double clsigma)
        {

            double A2M = GetSPCControlParameter(samplesize, SPC_A2_MEDIAN);
            // Same clsigma scaling as the x-bar limits: with clsigma 1.5 the example above gives
            // 20 + 5.04 * 0.5 = 22.52.
            return median + rbar * A2M * (clsigma / defaultControlLimitSigmaLevel);
        }


        // LCL = median - A2tilde*Rbar
        public static double MedianRangeCalculateMedianLCL(int samplesize, double median, double rbar)
        {
            double A2M = GetSPCControlParameter(samplesize, SPC_A2_MEDIAN);
            // Not floored; samplesize 3, median 20, rbar 4 gives 14.96.
            return median - rbar * A2M;
        }

        public static double MedianRangeCalculateMedianLCL(int samplesize, double median, double rbar, double clsigma)
        {
            double A2M = GetSPCControlParameter(samplesize, SPC_A2_MEDIAN);
            // With clsigma 1.5 the same inputs give 17.48.
            return median - rbar * A2M * (clsigma / defaultControlLimitSigmaLevel);
        }

        // UCL = D4tilde*Rbar
        public static double MedianRangeCalculateRangeUCL(int samplesize, double rbar)
        {
            // Example: samplesize 4 reads D4 2.380, so rbar 5 gives 11.9.
            double D4M = GetSPCControlParameter(samplesize, SPC_D4_MEDIAN);
            return rbar * D4M;
        }


        public static double MedianRangeCalculateRangeUCL(int samplesize, double rbar, double clsigma)
        {
            double D4M = GetSPCControlParameter(samplesize, SPC_D4_MEDIAN);
            // Keeps the centre at rbar and scales only the gap up to rbar * D4M, as the x-bar
            // range version does.
            return rbar + (rbar * D4M - rbar) * (clsigma / defaultControlLimitSigmaLevel);
        }


        // LCL = D3tilde*Rbar
        public static double MedianRangeCalculateRangeLCL(int samplesize, double rbar)
        {
            double r = 0.0;
            // All median D3 entries are 0.000, so this lower limit is 0 for any finite rbar.
            double D3M = GetSPCControlParameter(samplesize, SPC_D3_MEDIAN);

            r = rbar * D3M;
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        public static double MedianRangeCalculateRangeLCL(int samplesize, double rbar, double clsigma)
        {
            double r = 0.0;
            double D3M = GetSPCControlParameter(samplesize, SPC_D3_MEDIAN);

            // With D3M 0 this reduces to rbar * (1 - clsigma / defaultControlLimitSigmaLevel),
            // positive only while clsigma is below that level.
            r = rbar - (rbar - rbar * D3M) * (clsigma / defaultControlLimitSigmaLevel);
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        /// <summary>
        /// UCL = XBarBar + A3*Sigmabar
        /// </summary>

        public static double XBarSigmaCalculateXBarUCL(int samplesize, double xbar, double sigma)
        {
            // Uses A3 from XBarSigmaParameters. Example: samplesize 6 reads row 4, A3 1.287, so
            // xbar 10 and sigma 2 give 12.574.
            double A3 = GetSPCControlParameter(samplesize, SPC_A3);

            return xbar + sigma * A3;
        }


        public static double XBarSigmaCalculateXBarUCL(int samplesize, double xbar, double sigma, double clsigma)
        {
            double A3 = GetSPCControlParameter(samplesize, SPC_A3);

            // clsigma scales the half-width; clsigma 3 reproduces the overload above under the
            // default level.
            return xbar + sigma * A3 * (clsigma / defaultControlLimitSigmaLevel);
        }

        // LCL = Xbar - A3*Sigmabar
        public static double XBarSigmaCalculateXBarLCL(int samplesize, double xbar, double sigma)
        {
            // Not floored; the example above gives 7.426.
            double A3 = GetSPCControlParameter(samplesize, SPC_A3);

            return xbar - sigma * A3;
        }

        // EWMA limits
        // UCL = u + clsigma * (sigma / SQRT(samplesize)) * SQRT(lambda / (2 - lambda))
        // LCL = u - clsigma * (sigma / SQRT(samplesize)) * SQRT(lambda / (2 - lambda))
        public static double EWMASSCalculateUCL(int samplesize, double u, double sigma, double clsigma, double lambda)
        {
            // Divides the given sigma by the square root of samplesize before applying the EWMA
            // factor.
            sigma /= Math.Sqrt(samplesize);

            // This width does not depend on point index. Example: lambda 0.2 gives sqrt(0.2 / 1.8)
            // = 0.3333, so u 0, sigma 6, samplesize 4 and clsigma 3 give 0 + 3 * 3 * 0.3333 = 3.0.
            return u + sigma * clsigma * Math.Sqrt(lambda / (2.0 - lambda));
        }

        public static double EWMASSCalculateLCL(int samplesize, double u, double sigma, double clsigma, double lambda)
        {
            sigma /= Math.Sqrt(samplesize);

            return u - sigma * clsigma * Math.Sqrt(lambda / (2.0 - lambda));
        }

        public static double EWMACalculateUCL(int samplesize, double u, double sigma, double clsigma, double lambda, int index)
        {
            // The extra factor 1 - (1 - lambda)^(2(index + 1)) narrows early points and approaches
            // 1 as index grows, so late limits approach EWMASSCalculateUCL.
            sigma /= Math.Sqrt(samplesize);

            // Example: lambda 0.2, index 0 gives 0.2 / 1.8 * (1 - 0.64) = 0.04, square root 0.2;
            // with the EWMASS example's other values the UCL is 0 + 3 * 3 * 0.2 = 1.8.
            return u + sigma * clsigma * Math.Sqrt(lambda / (2.0 - lambda) * (1.0 - Math.Pow((1.0 - lambda), (2 * (index + 1)))));
        }

        public static double EWMACalculateLCL(int samplesize, double u, double sigma, double clsigma, double lambda, int index)
        {
            // Same factor as EWMACalculateUCL, subtracted from u; not floored.
            sigma /= Math.Sqrt(samplesize);

            return u - sigma * clsigma * Math.Sqrt(lambda / (2.0 - lambda) * (1.0 - Math.Pow((1.0 - lambda), (2 * (index + 1)))));
        }

        // MA limits
        // UCL = u + clsigma * (sigma / SQRT(samplesize * w))
        // LCL = u - clsigma * (sigma / SQRT(samplesize * w))
        public static double MASSCalculateUCL(int samplesize, double u, double sigma, double clsigma, int w)
        {
            // The cast makes the product a double, so samplesize * w cannot overflow int. Example:
            // samplesize 4, w 4, sigma 8 gives 8 / 4 = 2, so clsigma 3 puts the UCL at u + 6.
            sigma /= Math.Sqrt((double)samplesize * w);

            return u + sigma * clsigma;
        }

        public static double MASSCalculateLCL(int samplesize, double u, double sigma, double clsigma, int w)
        {
            sigma /= Math.Sqrt((double)samplesize * w);

            return u - sigma * clsigma;
        }

        /// <summary>
        /// A time-varying MA limit for point index, counted from 0. Until the window is full the
        /// average holds index + 1 subgroups, so those points get the wider width for index + 1.
        /// </summary>
        public static double MACalculateUCL(int samplesize, double u, double sigma, double clsigma, int index, int w)
        {
            // Example: w 5, index 1 averages 2 subgroups, so with samplesize 4 the divisor is
            // sqrt(8); from index 4 on Math.Min holds at 5 and the result equals MASSCalculateUCL.
            sigma /= Math.Sqrt((double)samplesize * Math.Min(index + 1, w));
            return u + sigma * clsigma;
        }

        public static double MACalculateLCL(int samplesize, double u, double sigma, double clsigma, int index, int w)
        {
            sigma /= Math.Sqrt((double)samplesize * Math.Min(index + 1, w));
            return u - sigma * clsigma;
        }


        public static double CuSumCalculateUCL(int samplesize, double u, double sigma, double clsigma)
        {
            // No table factor and no dependence on point index. Example: u 10, sigma 4, samplesize
            // 4, clsigma 3 gives 10 + 2 * 3 = 16.
            sigma /= Math.Sqrt(samplesize);

            return (u + sigma * clsigma);
        }

        public static double CuSumCalculateLCL(int samplesize, double u, double sigma, double clsigma)
        {
            // The same inputs give 4; the result is not floored.
            sigma /= Math.Sqrt(samplesize);

            return (u - sigma * clsigma);
        }
        // LCL = Xbar - A3*Sigmabar
        public static double XBarSigmaCalculateXBarLCL(int samplesize, double xbar, double sigma, double clsigma)
        {
            // Same clsigma scaling of A3 * sigma as the upper limit, subtracted from xbar and not
            // floored.
            double A3 = GetSPCControlParameter(samplesize, SPC_A3);

            return xbar - sigma * A3 * (clsigma / defaultControlLimitSigmaLevel);
        }

        // UCL = B4*Sigmabar
        public static double XBarSigmaCalculateSigmaUCL(int samplesize, double sigma)
        {
            // Example: samplesize 6 reads B4 1.970, so sigma 2 gives 3.94.
            double B4 = GetSPCControlParameter(samplesize, SPC_B4);

            return sigma * B4;
        }

        public static double XBarSigmaCalculateSigmaUCL(int samplesize, double sigma, double clsigma)
        {
            double B4 = GetSPCControlParameter(samplesize, SPC_B4);

            // Keeps the centre at sigma and scales the gap to sigma * B4: samplesize 6, sigma 2,
            // clsigma 2 gives 2 + 1.94 * 2 / 3 = 3.293.
            return sigma + (sigma * B4 - sigma) * (clsigma / defaultControlLimitSigmaLevel);
        }

        // LCL = B3*Sigmabar
        public static double XBarSigmaCalculateSigmaLCL(int samplesize, double sigma)
        {
            double r = 0.0;
            // B3 is 0.000 for sizes 2 to 5, so the limit is 0 there; samplesize 6 gives 0.030 *
            // sigma.
            double B3 = GetSPCControlParameter(samplesize, SPC_B3);

            r = sigma * B3;
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        public static double XBarSigmaCalculateSigmaLCL(int samplesize, double sigma, double clsigma)
        {
            double r = 0.0;
            double B3 = GetSPCControlParameter(samplesize, SPC_B3);

            // Moves the limit from sigma toward sigma * B3 by clsigma /
            // defaultControlLimitSigmaLevel; a clsigma above that level can push it below zero,
            // where it is floored.
            r = sigma - (sigma - sigma * B3) * (clsigma / defaultControlLimitSigmaLevel);
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        // Individual-Range Charts

        // UCL = Xbar + E2*Rbar
        public static double IndividualRangeCalculateXBarUCL(int samplesize, double xbar, double mrange)
        {
            // The caller's samplesize is overwritten with 1 in every individual-range method, so
            // results never depend on it. E2 then reads row 0, 2.66; example: xbar 10, mrange 2
            // gives 15.32.
            samplesize = 1;
            double E2 = GetSPCControlParameter(samplesize, SPC_E2);
            return xbar + mrange * E2;
        }
        public static double IndividualRangeCalculateXBarUCL(int samplesize, double xbar, double mrange, double clsigma)
        {
            samplesize = 1;
            // clsigma scales E2 * mrange: clsigma 2 with the values above gives 10 + 5.32 * 2 / 3
            // = 13.547.
            double E2 = GetSPCControlParameter(samplesize, SPC_E2);
            return xbar + mrange * E2 * (clsigma / defaultControlLimitSigmaLevel);
        }

        // LCL = Xbar - E2*Rbar
        public static double IndividualRangeCalculateXBarLCL(int samplesize, double xbar, double mrange)
        {
            samplesize = 1;
            // Not floored; xbar 10, mrange 2 gives 4.68.
            double E2 = GetSPCControlParameter(samplesize, SPC_E2);

            return xbar - mrange * E2;
        }


        public static double IndividualRangeCalculateXBarLCL(int samplesize, double xbar, double mrange, double clsigma)
        {
            samplesize = 1;
            double E2 = GetSPCControlParameter(samplesize, SPC_E2);

            return xbar - mrange * E2 * (clsigma / defaultControlLimitSigmaLevel);
        }


        // UCL = D4*Rbar
        public static double IndividualRangeCalculateRangeUCL(int samplesize, double mrange)
        {
            samplesize = 1;
            // samplesize 1 is below the x-bar table's minimum, so GetSPCControlParameter raises it
            // to 2 and returns D4 3.268; mrange 2 gives 6.536.
            double D4 = GetSPCControlParameter(samplesize, SPC_D4);

            return mrange * D4;
        }


        public static double IndividualRangeCalculateRangeUCL(int samplesize, double mrange, double clsigma)
        {
            samplesize = 1;
            double D4 = GetSPCControlParameter(samplesize, SPC_D4);

            // Centre stays at mrange; clsigma 2 gives 2 + 4.536 * 2 / 3 = 5.024.
            return mrange + (mrange * D4 - mrange) * (clsigma / defaultControlLimitSigmaLevel);
        }


        // LCL = D3*Rbar
        public static double IndividualRangeCalculateRangeLCL(int samplesize, double mrange)
        {
            samplesize = 1;
            double r = 0.0;
            // D3 for the clamped size 2 is 0.000, so this limit is 0 for any finite mrange.
            double D3 = GetSPCControlParameter(samplesize, SPC_D3);

            r = mrange * D3;
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        public static double IndividualRangeCalculateRangeLCL(int samplesize, double mrange, double clsigma)
        {
            samplesize = 1;
            double r = 0.0;
            double D3 = GetSPCControlParameter(samplesize, SPC_D3);

            // Reduces to mrange * (1 - clsigma / defaultControlLimitSigmaLevel): mrange 2, clsigma
            // 1.5 gives 1, and clsigma 3 or more gives 0 after the floor.
            r = mrange - (mrange - mrange * D3) * (clsigma / defaultControlLimitSigmaLevel);
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        // p Chart

        public static double PercentDefectivePartsCalculateUCL(int samplesize, double pbar)
        {
            double r = 0.0;
            // pbar is in percent, as the variance uses 100 - pbar. Math.Max keeps the square-root
            // argument from going negative when pbar lies outside 0 to 100. Example: pbar 10,
            // samplesize 100 gives 10 * 90 / 100 = 9, square root 3, so 10 + 3 * 3 = 19.
            r = pbar + defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, (pbar * (100.0 - pbar) / samplesize)));
            return r;
        }

        public static double PercentDefectivePartsCalculateUCL(int samplesize, double pbar, double clsigma)
        {
            // clsigma is the multiplier itself here, not a ratio to defaultControlLimitSigmaLevel;
            // the UCL is not capped at 100.
            return pbar + clsigma * Math.Sqrt(Math.Max(0.0, (pbar * (100.0 - pbar) / samplesize)));
        }


        public static double PercentDefectivePartsCalculateLCL(int samplesize, double pbar)
        {
            double l = 0.0;
            // The same example gives 10 - 9 = 1; a small pbar or samplesize can push it below 0,
            // where it is floored.
            l = pbar - defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, (pbar * (100.0 - pbar) / samplesize)));
            l = Math.Max(0.0, l);
            return l;
        }
        public static double PercentDefectivePartsCalculateLCL(int samplesize, double pbar, double clsigma)
        {
            double l = 0.0;
            l = pbar - clsigma * Math.Sqrt(Math.Max(0.0, (pbar * (100.0 - pbar) / samplesize)));
            l = Math.Max(0.0, l);
            return l;
        }
        public static double FractionDefectivePartsCalculateUCL(int samplesize, double pbar)
        {

            // Fraction form of the percent chart, with 1 - pbar in the variance. Example: pbar
            // 0.1, samplesize 100 gives 0.0009, square root 0.03, UCL 0.19; not capped at 1.
            return pbar + defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - pbar) / samplesize)));
        }

        public static double FractionDefectivePartsCalculateUCL(int samplesize, double pbar, double clsigma)
        {
            return pbar + clsigma * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - pbar) / samplesize)));
        }
        public static double FractionDefectivePartsCalculateLCL(int samplesize, double pbar)
        {
            double l = 0.0;
            // The same example gives 0.01.
            l = pbar - defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - pbar) / samplesize)));
            l = Math.Max(0.0, l);
            return l;
        }
        public static double FractionDefectivePartsCalculateLCL(int samplesize, double pbar, double clsigma)
        {
            double l = 0.0;
            l = pbar - clsigma * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - pbar) / samplesize)));
            l = Math.Max(0.0, l);
            return l;
        }

        // np Chart

        public static double NumberDefectivePartsCalculateUCL(int samplesize, double p)
        {
            double pbar = p;
            // p is divided by samplesize inside the variance, so it acts as a count per subgroup.
            // Example: p 10, samplesize 100 gives 10 * 0.9 = 9, square root 3, UCL 19.
            return pbar + defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - (pbar / samplesize)))));
        }

        public static double NumberDefectivePartsCalculateUCL(int samplesize, double p, double clsigma)
        {
            double pbar = p;
            return pbar + clsigma * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - (pbar / samplesize)))));
        }

        public static double NumberDefectivePartsCalculateLCL(int samplesize, double p)
        {
            double pbar = p;
            double l = 0.0;
            // The same example gives 1.
            l = pbar - defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - (pbar / samplesize)))));
            l = Math.Max(0.0, l);
            return l;
        }

        public static double NumberDefectivePartsCalculateLCL(int samplesize, double p, double clsigma)
        {
            double pbar = p;
            double l = 0.0;
            l = pbar - clsigma * Math.Sqrt(Math.Max(0.0, (pbar * (1.0 - (pbar / samplesize)))));
            l = Math.Max(0.0, l);
            return l;
        }



        // c chart
        public static double NumberDefectsCalculateUCL(double c)
        {
            // The spread is the square root of c, with negative c treated as 0. Example: c 9 gives
            // 9 + 3 * 3 = 18.
            return c + defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, c));
        }

        public static double NumberDefectsCalculateUCL(double c, double clsigma)
        {
            return c + clsigma * Math.Sqrt(Math.Max(0.0, c));
        }
        public static double NumberDefectsCalculateLCL(double c)
        {
            double l = 0.0;
            // Example: c 16 gives 16 - 12 = 4; with the default level any c below 9 falls under 0
            // and is floored.
            l = c - defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, c));
            l = Math.Max(0.0, l);
            return l;
        }

        public static double NumberDefectsCalculateLCL(double c, double clsigma)
        {
            double l = 0.0;
            l = c - clsigma * Math.Sqrt(Math.Max(0.0, c));
            l = Math.Max(0.0, l);
            return l;
        }

        // u chart
        public static double NumberDefectsPerUnitCalculateUCL(int numsamples, double ubar)
        {
            // The spread is the square root of ubar / numsamples. Example: ubar 4, numsamples 16
            // gives 0.25, square root 0.5, UCL 5.5.
            return ubar + defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, ((ubar / numsamples))));
        }

        public static double NumberDefectsPerUnitCalculateUCL(int numsamples, double ubar, double clsigma)
        {
            return ubar + clsigma * Math.Sqrt(Math.Max(0.0, ((ubar / numsamples))));
        }
        public static double NumberDefectsPerUnitCalculateLCL(int numsamples, double ubar)
        {
            double l = 0.0;
            // The same example gives 2.5.
            l = ubar - defaultControlLimitSigmaLevel * Math.Sqrt(Math.Max(0.0, ((ubar / numsamples))));
            l = Math.Max(0.0, l);
            return l;
        }

        public static double NumberDefectsPerUnitCalculateLCL(int numsamples, double ubar, double clsigma)
        {
            double l = 0.0;
            l = ubar - clsigma * Math.Sqrt(Math.Max(0.0, ((ubar / numsamples))));
            l = Math.Max(0.0, l);
            return l;
        }

        // Moving Range charts
        // UCL = D4*Rbar
        public static double MovingRangeCalculateRangeUCL(int samplesize, double mrange)
        {
            // Unlike the individual-range methods, the caller's samplesize is used: samplesize 3
            // reads D4 2.574, so mrange 4 gives 10.296.
            double D4 = GetSPCControlParameter(samplesize, SPC_D4);

            return mrange * D4;
        }


        public static double MovingRangeCalculateRangeUCL(int samplesize, double mrange, double clsigma)
        {
            double D4 = GetSPCControlParameter(samplesize, SPC_D4);

            // Same centre-preserving scaling as the other range limits.
            return mrange + (mrange * D4 - mrange) * (clsigma / defaultControlLimitSigmaLevel);
        }

        // LCL = D3*Rbar
        public static double MovingRangeCalculateRangeLCL(int samplesize, double mrange)
        {
            double r = 0.0;
            // D3 is 0.000 up to size 6, so the limit is 0 there.
            double D3 = GetSPCControlParameter(samplesize, SPC_D3);

            r = mrange * D3;

            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        public static double MovingRangeCalculateRangeLCL(int samplesize, double mrange, double clsigma)
        {
            double r = 0.0;
            double D3 = GetSPCControlParameter(samplesize, SPC_D3);

            r = mrange - (mrange - mrange * D3) * (clsigma / defaultControlLimitSigmaLevel);

            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }
        // Moving Sigma charts
        // UCL = B4*Sigmabar 
        public static double MovingSigmaCalculateSigmaUCL(int samplesize, double sigma)
        {
            // Factors come from XBarSigmaParameters as for the x-bar sigma chart; samplesize 10
            // reads B4 1.716.
            double B4 = GetSPCControlParameter(samplesize, SPC_B4);

            return sigma * B4;
        }


        public static double MovingSigmaCalculateSigmaUCL(int samplesize, double sigma, double clsigma)
        {
            double B4 = GetSPCControlParameter(samplesize, SPC_B4);

            return sigma + (sigma * B4 - sigma) * (clsigma / defaultControlLimitSigmaLevel);
        }

        // LCL = B3*Sigmabar
        public static double MovingSigmaCalculateSigmaLCL(int samplesize, double sigma)
        {
            double r = 0.0;
            // samplesize 10 reads B3 0.284, so sigma 5 gives 1.42.
            double B3 = GetSPCControlParameter(samplesize, SPC_B3);

            r = sigma * B3;
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        public static double MovingSigmaCalculateSigmaLCL(int samplesize, double sigma, double clsigma)
        {
            double r = 0.0;
            double B3 = GetSPCControlParameter(samplesize, SPC_B3);

            r = sigma - (sigma - sigma * B3) * (clsigma / defaultControlLimitSigmaLevel);
            r = Math.Max(0.0, r);  // zero is lower bound

            return r;
        }

        // Defects per million charts

        public static double NumberDefectsPerMillionCalculateUCL(int samplesize, double pbar)
        {
            double r = 0.0;
            // The spread is 1000 times the square root of pbar / samplesize. Example: pbar 400,
            // samplesize 100 gives square root 2, so 400 + 3 * 1000 * 2 = 6400.
            r = pbar + defaultControlLimitSigmaLevel * 1000.0 * Math.Sqrt(pbar / samplesize);
            return r;
        }

        public static double NumberDefectsPerMillionCalculateUCL(int samplesize, double pbar, double clsigma)
        {
            return pbar + clsigma * 1000.0 * Math.Sqrt(pbar / samplesize);
        }


        public static double NumberDefectsPerMillionCalculateLCL(int samplesize, double pbar)
        {
            double l = 0.0;
            // The same example gives 400 - 6000, floored to 0.
            l = pbar - defaultControlLimitSigmaLevel * 1000.0 * Math.Sqrt(pbar / samplesize);
            l = Math.Max(0.0, l);
            return l;
        }
        public static double NumberDefectsPerMillionCalculateLCL(int samplesize, double pbar, double clsigma)
        {
            double l = 0.0;
            l = pbar - clsigma * 1000.0 * Math.Sqrt(pbar / samplesize);
            l = Math.Max(0.0, l);
            return l;
        }
    }
}
