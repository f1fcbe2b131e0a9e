/*
 * Holds a forcing mode for each chart, indexed 0 for the primary, 1 for the secondary and 2 for
 * the third, so alarm checks can be driven to a fixed result. The constructors or SetForceAlarm
 * set the values, and CheckAlarmForcing reads them to report a forced alarm in one limit
 * direction.
 */
namespace com.ixnerel.spcchartwpf6
	{
	public class SPCChartForceAlarm
		{
		public const int NO_FORCING     = 0;
		public const int FORCE_NORMAL   = 1;
		public const int FORCE_LOW      = 2;
		public const int FORCE_HIGH     = 3;
		/// <summary>
		/// Unset charts stay at 0, which equals NO_FORCING, so they are not forced.
		/// </summary>
		internal int primaryForceChart { get; set; }

		internal int secondaryForceChart { get; set; }

		internal int thirdForceChart { get; set; }

		public SPCChartForceAlarm()
			{
			}

		public SPCChartForceAlarm(int chart1)
			{
			primaryForceChart = chart1;
			}
		public SPCChartForceAlarm(int chart1,int chart2)
			{
			primaryForceChart = chart1;
			secondaryForceChart = chart2;
			}
		public SPCChartForceAlarm(int chart1, int chart2, int chart3)
			{
			primaryForceChart = chart1;
			secondaryForceChart = chart2;
			thirdForceChart = chart3;
			}
		public int GetForcingValue(int chartnum)
		{
			return GetForceAlarm(chartnum);
		}

		public void SetForceAlarm(int chartnum, int value)
		{
			// An index outside 0 to 2 is ignored here, and GetForceAlarm returns NO_FORCING for
			// it.
			switch (chartnum)
			{
				case 0:
					primaryForceChart = value;
					break;
				case 1:
					secondaryForceChart = value;
					break;
				case 2:
					thirdForceChart = value;
					break;
				default:
					break;
			}
		}
		
		public int GetForceAlarm(int chartnum)
		{
			int retval = NO_FORCING;
			switch (chartnum)
			{
				case 0:
					retval = primaryForceChart;
					break;
				case 1:
					retval = secondaryForceChart;
					break;
				case 2:
					retval = thirdForceChart;
					break;
				default:
					break;
			}
			return retval;
		}

		public bool CheckAlarmForcing(int chartnum,int limittype)
			{
			// The result is true only for FORCE_LOW against a lower-than limit or FORCE_HIGH
			// against a greater-than limit. FORCE_NORMAL and NO_FORCING always give false.
			bool retval = false;
			int val = GetForcingValue(chartnum);
			if(limittype == SPCControlLimitRecord.SPC_LOWERTHAN_LIMIT &&
				val == FORCE_LOW) retval = true;
			if(limittype == SPCControlLimitRecord.SPC_GREATERTHAN_LIMIT &&
				val == FORCE_HIGH) retval = true;
			return retval; 
			}
		}
}
