/*
 * Computes the primary chart's control limits and per-record alarms, then builds the datasets and
 * coordinate scales used to draw a chart. AutoCalculatePrimaryControlLimits and its variant
 * AutoCalculatePrimaryControlLimits2 ask chartData for a centerline, limit values and sigmas,
 * write them into each control-limit object of primaryChart, fill each object's per-record limit
 * history, and store in chartData.primaryControlLimitAlarms the index of the limit that alarmed
 * for each record. AutoScaleChartYRange rebuilds a chart's datasets into autoScaleArrayList,
 * autoscales y over them and stores the result in minY and maxY. InitializeBatchChart and
 * InitializeEventChart then set their transforms from that y range and from the
 * datatableStartIndex window, so autoscaling has to run before them. The shared state is held in
 * chartData (window indexes, UpdateIndex, sampleSubgroupSize_VSS and the alarm array) and in each
 * SPCChartObjects.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using com.ixnerel.chart2dwpf6;
#pragma warning disable 108,109

namespace com.ixnerel.spcchartwpf6
	{
	/// <summary>
	/// SPCChartBase is a base class for drawing Statistical Process Control (SPC)
	/// charts using the .NET/C# extension for the QCFChart2D Charting Library.
	/// </summary>
	public partial class SPCChartBase:ChartView
		{

		/**Update/Set the spc chart primary control limit values using the basic algorithms for autocalculated control limit values
		  */
		public void AutoCalculatePrimaryControlLimits()
		{
			// Without a data source nothing changes. Otherwise every primary control-limit object
			// is recomputed and the alarm array may be rebuilt.
			if(chartData!= null)
			{
			double centerlineValue=0.0;
			// Both arrays hold three entries that the chartData calls fill in and that
			// AssignLimitValue then reads.
			double[] limitValues= new double[3];
			double[] limitSigma=new double[3];
			// limitSigma1 and limitSigma2 are passed by reference only to the variable-sample-size
			// call. limitSigma3 is set later from the sigma array.
			double limitSigma1=1.0,limitSigma2=1.0,limitSigma3=0.0;

				// Variable-sample-size charts are computed first for record 0's subgroup size,
				// with the final flag true. The per-record loop below recomputes each record with
				// the flag false.
				if(IsVariableSampleSizeControlChart())
				{
				chartData.GetPrimaryControlLimits_VSS(primaryChart.chartValueIndex,
                                       secondaryChart.chartValueIndex,
                                       defaultControlLimitSigma,
                                       ref centerlineValue,
                                       ref limitSigma1,
                                       ref limitSigma2,
                                       limitValues, 
                                       limitSigma,
							           chartData.numberSamplesPerSubgroup[0],
							           true);
				}
				else
				{
				chartData.GetPrimaryControlLimits(primaryChart.chartValueIndex,
                                       secondaryChart.chartValueIndex,
                                       defaultControlLimitSigma,
                                       ref centerlineValue,
                                       limitValues, 
                                       limitSigma);
				}

				// The same centerline, limit values and sigmas are applied to each limit object
				// before any per-record work is done.
				for(int i=0;i< primaryChart.ControlLimitData.Count;i++)
				{
					SPCControlPlotObjectData obj = primaryChart.GetControlLimitData(i);
					AssignLimitValue(obj,centerlineValue,limitValues,limitSigma);
					// The record keeps the gap between the first two sigma entries. For example,
					// sigmas {3, 2, …} store 1. In the variable-size branch this value comes from
					// the first computation and is not refreshed per record.
					limitSigma3 = (limitSigma[0] - limitSigma[1]);
					obj.ControlLimitRecord.limitSigma2 = limitSigma3;
					obj.ControlLimitRecord.centerlineValue = centerlineValue;

					if(IsVariableSampleSizeControlChart())
					{
					// The object is reset before the loop below appends one history value per
					// record.
					obj.Reset();
					// The alarm array is cleared only while the first limit object is handled.
					// Alarms found for later objects in the same pass build on those of earlier
					// objects.
					if(i==0)
					chartData.primaryControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);
						for(int j=0;j< chartData.CurrentNumberRecords;j++)
						{
						// UpdateIndex and sampleSubgroupSize_VSS are shared chartData state, and
						// they are set before the call that computes limits for record j.
						chartData.UpdateIndex = j;


						// Each record uses its own subgroup size, so a record of 4 samples and a
						// record of 5 get different limits.
						chartData.sampleSubgroupSize_VSS=chartData.numberSamplesPerSubgroup[j];
								chartData.GetPrimaryControlLimits_VSS(primaryChart.chartValueIndex,
								                       secondaryChart.chartValueIndex,
								                       defaultControlLimitSigma,
								                       ref centerlineValue,
								                       ref limitSigma1,
								                       ref limitSigma2,
								                       limitValues, 
								                       limitSigma,
													   chartData.sampleSubgroupSize_VSS,
													   false);


					// The limits just computed for record j replace the object's current limit
					// value.
					AssignLimitValue(obj,centerlineValue,limitValues,limitSigma);

					SPCControlLimitRecord limits = obj.ControlLimitRecord;
					// History values are appended in record order, so history position j matches
					// record j.
					limits.AddControlLimitHistoryValue(limits.ControlLimitValue);

					// calculate the alarm values
					if((limits.controlLimitType>0)&&(j < chartData.CurrentNumberRecords))
						{
						// The chart's calculated value for record j is tested against this limit.
						double calcValue = chartData.GetCalculatedValue(primaryChart.chartValueIndex,j);	// Variables chart value;
						bool alarmflag = limits.CheckAlarm(calcValue);
						// A record alarms either when its value crosses the limit or when a forced
						// alarm is set for this limit type on the primary chart.
						bool alarmforceflag = ((SPCChartForceAlarm)(chartData.controlLimitForcingValues[j])).CheckAlarmForcing(SPCChartObjects.PRIMARY_CHART,limits.ControlLimitType);
						if (alarmflag || alarmforceflag)
							{
							// Among several lower limits that trip, the one with the lowest limit
							// value is kept. With limits at 10 and 8, a point at 7 trips both and
							// the index of the limit at 8 is stored.
							if (limits.ControlLimitType == QCSPCConstants.LOWER_CONTROL_LIMIT)
								{
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) <
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							else if (limits.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
								{
								// For upper limits the tripped limit with the highest value is
								// kept, which makes it the most extreme one.
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) >
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							else if(limits.ControlLimitType >= QCSPCConstants.RULE1 && limits.ControlLimitType <= QCSPCConstants.RULE5)
								{
								// Here a rule alarm overwrites whatever index is stored, so the
								// last rule object processed wins.
								chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							// Every tripped check is logged as a note, including those that did
							// not replace the stored index.
							if(chartData.autoLogAlarmsAsNotes)
							chartData.AddAlarmToNotes(j,chartData.GetTimeValue(j),limits);
							}
						}
					}
					}
					else
					{

				// In the fixed-sample-size branch, only objects in the two constant limit modes
				// get histories and alarms. The other objects receive only the assigned values
				// above.
				if(obj.limitMode == QCSPCConstants.CONST1_CONTROLLIMIT || obj.limitMode == QCSPCConstants.CONST2_CONTROLLIMIT)
				{
				SPCControlLimitRecord limits = obj.ControlLimitRecord;
					// The alarm array is cleared here only when the first object is in a constant
					// mode.
					if(i==0)
					chartData.primaryControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);

					// Limit objects that belong to the secondary chart are skipped.
					if(limits.spcChartObject.chartPosition != QCSPCConstants.SECONDARY_CHART)
						{

					// The loop runs over the length of the limit's value array. The alarm test
					// below is further limited to existing records.
					for(int j=0;j< limits.ControlLimitValues.Length;j++)
						{

				 // The specification limits (types 9 and 10) keep their existing history
				 // instead of being overwritten with the single current value.
				 if(limits.spcPlotObjectData.spcControlLimitType == (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_RIGHT_SPEC || limits.spcPlotObjectData.spcControlLimitType == (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LEFT_SPEC)
					{

					}
					else
					{
						// Every history entry is set to the same current limit value.
						limits.SetControlLimitHistoryValue(j,limits.ControlLimitValue);
					}

					// calculate the alarm values
			if((limits.controlLimitType>0)&&(j < chartData.CurrentNumberRecords))
						  {
						double calcValue = 0.0; 	   // Variables chart value;
						 // A limit can take its tested values from its own calculated-value source
						 // instead of the chart's value column.
						 if(limits.calculatedValueSrc!=null)
						    {
						    calcValue = limits.calculatedValueSrc.CalculatedValues[j];
						    }
						    else
						    {
							calcValue = chartData.GetCalculatedValue(primaryChart.chartValueIndex,j);
							}

						// This check also receives the record index j.
						bool alarmflag = limits.CheckAlarm(calcValue,j);
						bool alarmforceflag = ((SPCChartForceAlarm)(chartData.controlLimitForcingValues[j])).CheckAlarmForcing(SPCChartObjects.PRIMARY_CHART,limits.ControlLimitType);
						if (alarmflag || alarmforceflag)
							{
							if (limits.ControlLimitType == QCSPCConstants.LOWER_CONTROL_LIMIT)
								{
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) <
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
									// When the primary chart's forced alarm is on for this record,
									// the index is stored whatever the comparison gave.
									if(((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.PRIMARY_CHART)==QCSPCConstants.ALARM_IS_ON)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;


								}
							else if (limits.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
								{
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) >
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
									// The same forced-alarm override applies to upper limits.
									if(((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.PRIMARY_CHART)==QCSPCConstants.ALARM_IS_ON)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;


								}
							else if(limits.ControlLimitType >= QCSPCConstants.RULE1 && limits.ControlLimitType <= QCSPCConstants.RULE5)
								{
								chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
									if(((SPCChartForceAlarm)chartData.controlLimitForcingValues[j]).GetForceAlarm(SPCChartObjects.PRIMARY_CHART)==QCSPCConstants.ALARM_IS_ON)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							if(chartData.autoLogAlarmsAsNotes)
							chartData.AddAlarmToNotes(j,chartData.GetTimeValue(j),limits);
								}
							}
						}
					}
					}
				}
			}
			}
		}

/// <summary>
/// Update/Set the spc chart primary control limit values using the basic algorithms for autocalculated control limit values.
/// </summary>
		public void AutoCalculatePrimaryControlLimits2()
		{
			// This variant differs in several ways. The variable-size branch tests only CheckAlarm
			// and ignores forcing. A rule alarm only fills an empty slot. The constant-mode branch
			// overwrites the history of specification limits too. On individual-range charts,
			// record 0 is not tested.
			if(chartData!= null)
			{
			double centerlineValue=0.0;
			double[] limitValues= new double[3];
			double[] limitSigma=new double[3];
			double limitSigma1=1.0,limitSigma2=1.0,limitSigma3=0.0;

				// The first computation uses record 0's subgroup size with the flag true, as in
				// the variant above.
				if(IsVariableSampleSizeControlChart())
				{
				chartData.GetPrimaryControlLimits_VSS(primaryChart.chartValueIndex,
                                       secondaryChart.chartValueIndex,
                                       defaultControlLimitSigma,
                                       ref centerlineValue,
                                       ref limitSigma1,
                                       ref limitSigma2,
                                       limitValues, 
                                       limitSigma,
							           chartData.numberSamplesPerSubgroup[0],
							           true);
				}
				else
				{
				chartData.GetPrimaryControlLimits(primaryChart.chartValueIndex,
                                       secondaryChart.chartValueIndex,
                                       defaultControlLimitSigma,
                                       ref centerlineValue,
                                       limitValues, 
                                       limitSigma);
				}

				for(int i=0;i< primaryChart.ControlLimitData.Count;i++)
				{
					SPCControlPlotObjectData obj = primaryChart.GetControlLimitData(i);
					AssignLimitValue(obj,centerlineValue,limitValues,limitSigma);
					// The difference between the first two sigma entries is stored in the record.
					limitSigma3 = (limitSigma[0] - limitSigma[1]);
					obj.ControlLimitRecord.limitSigma2 = limitSigma3;
					obj.ControlLimitRecord.centerlineValue = centerlineValue;

					if(IsVariableSampleSizeControlChart())
					{
					obj.Reset();
					// The alarm array is cleared only during the first object's pass.
					if(i==0)
					chartData.primaryControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);
						for(int j=0;j< chartData.CurrentNumberRecords;j++)
						{
						chartData.UpdateIndex = j;
						// Each record's own subgroup size is read from chartData before its limits
						// are computed.
						chartData.sampleSubgroupSize_VSS=chartData.numberSamplesPerSubgroup[j];
								chartData.GetPrimaryControlLimits_VSS(primaryChart.chartValueIndex,
								                       secondaryChart.chartValueIndex,
								                       defaultControlLimitSigma,
								                       ref centerlineValue,
								                       ref limitSigma1,
								                       ref limitSigma2,
								                       limitValues, 
								                       limitSigma,
														chartData.sampleSubgroupSize_VSS,
							                            false);

					AssignLimitValue(obj,centerlineValue,limitValues,limitSigma);

					SPCControlLimitRecord limits = obj.ControlLimitRecord;
					// One history value is appended per record, in record order.
					limits.AddControlLimitHistoryValue(limits.ControlLimitValue);

					// calculate the alarm values
					if((limits.controlLimitType>0)&&(j < chartData.CurrentNumberRecords))
						{
						double calcValue = chartData.GetCalculatedValue(primaryChart.chartValueIndex,j);	// Variables chart value;
						bool alarmflag = limits.CheckAlarm(calcValue);
						// Forced alarms are not consulted in this branch.
						if (alarmflag)
							{
							if (limits.ControlLimitType == QCSPCConstants.LOWER_CONTROL_LIMIT)
								{
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) <
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							else if (limits.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
								{
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) >
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							else if(limits.ControlLimitType >= QCSPCConstants.RULE1 && limits.ControlLimitType <= QCSPCConstants.RULE5)
								{
								// A rule alarm does not replace an index already stored by an
								// earlier object for this record.
								if(chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
								chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							// A note is added for each tripped check when automatic logging is on.
							if(chartData.autoLogAlarmsAsNotes)
							chartData.AddAlarmToNotes(j,chartData.GetTimeValue(j),limits);
							}
						}
					}
					}
					else
					{
					// Histories and alarms are handled only for objects in the two constant limit
					// modes.
					if(obj.limitMode == QCSPCConstants.CONST1_CONTROLLIMIT || obj.limitMode == QCSPCConstants.CONST2_CONTROLLIMIT)
					{
					SPCControlLimitRecord limits = obj.ControlLimitRecord;
					if(i==0)
					chartData.primaryControlLimitAlarms.InitializeArray(QCSPCConstants.NO_ALARM);

					if(limits.spcChartObject.chartPosition != QCSPCConstants.SECONDARY_CHART)
						{

					// The loop covers the whole limit value array. Alarm tests are then bounded by
					// the record count.
					for(int j=0;j< limits.ControlLimitValues.Length;j++)
						{
								// Unlike the first method, specification limits are not spared
								// here, so every entry becomes the current limit value.
								limits.SetControlLimitHistoryValue(j,limits.ControlLimitValue);

					// calculate the alarm values
						 if((limits.controlLimitType>0))
							{
					 // For individual-range charts the first point is never tested for alarms.
					 if( spcChartType != QCSPCConstants.INDIVIDUAL_RANGE_CHART || (spcChartType == QCSPCConstants.INDIVIDUAL_RANGE_CHART && j > 0))
					{
					// History slots beyond the current records are filled but never tested.
					if((j < chartData.CurrentNumberRecords))
						  {
						double calcValue = 0.0; 	   // Variables chart value;
						 // A limit's own value source takes precedence over the chart's calculated
						 // values.
						 if(limits.calculatedValueSrc!=null)
						    {
						    calcValue = limits.calculatedValueSrc.CalculatedValues[j];
						    }
						    else
						    {
							calcValue = chartData.GetCalculatedValue(primaryChart.chartValueIndex,j);
							}

						bool alarmflag = limits.CheckAlarm(calcValue,j);
						// A forced alarm for this limit type counts the same as a crossing.
						bool alarmforceflag = ((SPCChartForceAlarm)(chartData.controlLimitForcingValues[j])).CheckAlarmForcing(SPCChartObjects.PRIMARY_CHART,limits.ControlLimitType);

						if (alarmflag || alarmforceflag)
							{
							if (limits.ControlLimitType == QCSPCConstants.LOWER_CONTROL_LIMIT)
								{
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) <
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							else if (limits.ControlLimitType == QCSPCConstants.UPPER_CONTROL_LIMIT)
								{
								if (chartData.GetControlLimitValue(limits.spcControlLimitIndex) >
								                                                                                                                           chartData.GetControlLimitValue(chartData.primaryControlLimitAlarms[j]) || chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
									chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							else if(limits.ControlLimitType >= QCSPCConstants.RULE1 && limits.ControlLimitType <= QCSPCConstants.RULE5) // out of control
								{
								// A rule alarm is kept only if no earlier limit object already
								// flagged this record.
								if(chartData.primaryControlLimitAlarms[j] == QCSPCConstants.NO_ALARM)
								chartData.primaryControlLimitAlarms[j] = limits.spcControlLimitIndex;
								}
							if(chartData.autoLogAlarmsAsNotes)
							chartData.AddAlarmToNotes(j,chartData.GetTimeValue(j),limits);
								}
							}
					}
					}
					}
					}
				}
			}
			}
			}
		}

		/// <summary>
		/// Computes the y range for a chart from its data and limit datasets, optionally widens it,
		/// and stores it in minY and maxY.
		/// </summary>
		public void AutoScaleChartYRange(SPCChartObjects chartobjects)
			{
			if(chartData!= null)
			{
				// Rebuilding the datasets also clears and refills autoScaleArrayList, which the
				// scaling below reads.
				InitializeChartDataset(chartobjects);

                PhysicalCoordinates ScaleTransform = new CartesianCoordinates(); // initialize auto scaling transform;

                // maintain x-axis scale
                ScaleTransform = new EventCoordinates(); // initialize auto
                (ScaleTransform as EventCoordinates).AutoScaleStartingValue = 0.0;
                // The x extent of the process-variable events, starting from 0.0, gives the span
                // used for the limit datasets.
                ScaleTransform.AutoScale(chartobjects.processVariableData.plotEventSimpleDataset, 0,
				                         2);
                // The limit datasets reuse this x span, so they change only the y range.
                double[] xscaleData={ScaleTransform.ScaleStartX,ScaleTransform.ScaleStopX};

                // Indexes 1 and 2 are read as the lower and upper limits; index 0 is not added
                // here.
                SPCControlPlotObjectData lclO = chartobjects.GetControlLimitData(SPCChartObjects.lcl);
                SPCControlPlotObjectData uclO = chartobjects.GetControlLimitData(SPCChartObjects.ucl);

                // An enabled lower limit adds a two-point dataset holding the minimum and maximum
                // of its whole value array. A limit that varies over time is then fully in view.
                if(lclO!=null)
                if(lclO.Enable==true)
                {
                double[] temp1 =lclO.ControlLimitRecord.ControlLimitValues;
                double t1ymin = ChartSupport.GetMinimum(temp1);
                double t1ymax = ChartSupport.GetMaximum(temp1);
                double[] t1data= {t1ymin,t1ymax};

                SimpleDataset t1dataset = new SimpleDataset("lcl", xscaleData,t1data);
                        chartobjects.autoScaleArrayList.Add(t1dataset);
                }
                if(uclO!=null)
                if(uclO.Enable==true)
                {
                // The enabled upper limit is added to the scaling in the same way.
                double[] temp2 =uclO.ControlLimitRecord.ControlLimitValues;
                double t2ymin = ChartSupport.GetMinimum(temp2);
                double t2ymax = ChartSupport.GetMaximum(temp2);
                double[] t2data= {t2ymin,t2ymax};

                SimpleDataset t2dataset = new SimpleDataset("lcl", xscaleData,t2data);
                        chartobjects.autoScaleArrayList.Add(t2dataset);
                }

				// The list holds the datasets from the initialization step plus any limit datasets
				// just added.
				int nchart = chartobjects.autoScaleArrayList.Count;
                SimpleDataset[]  dataset = new SimpleDataset[nchart];
		        for (int i=0; i< nchart; i++)
		        {
				dataset[i] = (SimpleDataset)chartobjects.autoScaleArrayList[i];
				}

			    ScaleTransform = new CartesianCoordinates();
                // The y scale is computed over all collected datasets together.
                ScaleTransform.AutoScale(dataset, 0, 1);

				if(scaleAdjustForLimitLineThickness)
				{
				    double minY = ChartSupport.GetDatasetsMin(dataset,dataset.Length,1);
                     double maxY = ChartSupport.GetDatasetsMax(dataset,dataset.Length,1);

				// The pad is a fraction of the scaled range. For example, a range from 0 to 100
				// with scaleAdjustLimitValue 0.02 gives a pad of 2.
				double tscaleadj = (ScaleTransform.ScaleMaxY - ScaleTransform.ScaleMinY)*scaleAdjustLimitValue;

				 // When the data maximum lies within the pad of the scale top, the stop is pushed
				 // up. A maximum of 99.5 against a top of 100 moves the stop to 102, so a thick
				 // limit line is not clipped.
				 if(Math.Abs(ScaleTransform.ScaleMaxY - maxY) < tscaleadj)
				 ScaleTransform.ScaleStopY = ScaleTransform.ScaleMaxY + tscaleadj;
				 // The bottom is lowered by the same pad when the data minimum sits that close to
				 // it.
				 if(Math.Abs(minY - ScaleTransform.ScaleMinY) < tscaleadj)
				 ScaleTransform.ScaleStartY = ScaleTransform.ScaleMinY - tscaleadj;
				}

			    // InitializeBatchChart and InitializeEventChart read these stored values as their
			    // y scale.
			    chartobjects.minY = ScaleTransform.ScaleMinY;
                chartobjects.maxY = ScaleTransform.ScaleMaxY;
			}
		}

		public void AutoScalePrimaryChartYRange()
		{
			if(chartData!= null)
			{
			// This applies the y autoscaling to the primary chart.
			AutoScaleChartYRange(primaryChart);
			}
		}

		/// <summary>
		/// Builds a chart's event datasets from chartData and resets autoScaleArrayList to exactly
		/// the datasets built here.
		/// </summary>
		void InitializeChartEventDataset(SPCChartObjects chartobjects)
			{
			if(chartData!= null)
			{
			// All arrays are sized to the full record count, not to the visible window.
			int ncount = chartData.CurrentNumberRecords;
			double[] yvals=new double[ncount];
			double[] xdata=new double[ncount];
			ChartCalendar[] tlist = new ChartCalendar[ncount];
			ChartEvent[] eventlist = new ChartEvent[ncount];

			chartobjects.autoScaleArrayList.Clear();

			for(int i=0;i<ncount;i++)
				{
				// The x value is the record index, and each event also carries the record's time.
				xdata[i]=i;
				tlist[i]=chartData.GetTimeValue(i);

				// The chart object chooses between calculated and sampled values for its value
				// column.
				if(chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE)
				yvals[i]=chartData.GetCalculatedValue(chartobjects.chartValueIndex,i);
				else
				yvals[i]=chartData.GetSampledValue(chartobjects.chartValueIndex,i);

				eventlist[i]=new ChartEvent(tlist[i],xdata[i],yvals[i]);
				// The batch number is kept as the event's displayed x value.
				eventlist[i].XNumericDisplayValue=chartData.GetBatchNumberValue(i);
				// An invalid record gets double.MaxValue, the same value the measurement loop
				// below treats as absent.
				if(!((SPCCalculatedValueRecord)(chartData.calculatedValues[chartobjects.chartValueIndex])).validValueFlags[i])
				{
				eventlist[i].NumericValue=double.MaxValue;
				}

				}

		chartobjects.processVariableData.plotEventSimpleDataset.InitDataset("Averages",eventlist);
		chartobjects.autoScaleArrayList.Add(chartobjects.processVariableData.plotEventSimpleDataset);

		if(chartobjects.enableProcessVariableData2)
			{
			// The second process variable reads the next value column, chartValueIndex+1, with the
			// same times.
			for(int i=0;i<ncount;i++)
				{
				xdata[i]=i;

				if(chartobjects.chartValueSource == SPCChartObjects.CALCULATED_VALUE)
				yvals[i]=chartData.GetCalculatedValue(chartobjects.chartValueIndex+1,i);
				else
				yvals[i]=chartData.GetSampledValue(chartobjects.chartValueIndex+1,i);

				eventlist[i]=new ChartEvent(tlist[i],xdata[i],yvals[i]);
				}

		chartobjects.processVariableData2.plotEventSimpleDataset.InitDataset("Averages",eventlist);
		chartobjects.autoScaleArrayList.Add(chartobjects.processVariableData2.plotEventSimpleDataset);
			}

		if(chartobjects.plotMeasurementValues)
			{
				// When measurements are plotted, the process-variable datasets are dropped from
				// scaling. Measurements, the grand mean and the limit datasets are used instead.
				chartobjects.autoScaleArrayList.Clear();

				for(int i=0;i<chartobjects.SampledDataData.Count;i++)
				{
						DoubleArray marrayValues = new DoubleArray();
						DoubleArray marrayIndex = new DoubleArray();
						for(int j=0;j < ncount;j++)
						{
						// Only present and valid samples are kept, each with its record index as
						// x. If record 2 of records 0–4 is invalid, x becomes {0,1,3,4}.
						if(chartData.GetSampledValue(i,j) != double.MaxValue)
						{
						if(chartData.IsSampledValueValid(i,j))
						{
						marrayIndex.Add(j);
						marrayValues.Add(chartData.GetSampledValue(i,j));
						}
						}
						}

						xdata  = marrayIndex.GetElements();
						yvals = marrayValues.GetElements();

						SPCControlPlotObjectData smdo = chartobjects.GetSampledDataData(i);

						EventSimpleDataset sm2 = new EventSimpleDataset("Measurements", tlist,xdata,yvals);
						 // The same dataset serves as both the plain and the event dataset of the
						 // measurement object.
						 smdo.plotSimpleDataset = smdo.plotEventSimpleDataset = sm2;
						 chartobjects.autoScaleArrayList.Add(sm2);
				}
			}

			if(chartobjects.plotGrandMean)
			{
			// The outer loop runs only once, since ngdcnt is 1.
			int ngdcnt = 1;
			// A single mean statistic is drawn as a flat line with one point per record.
			double grandMean = GetCalculatedValueHistoryStatistic(0,SPCCalculatedValueRecord.SPC_MEAN_CALC );
			DoubleArray grandMeanXValues = new DoubleArray();
			DoubleArray grandMeanYValues = new DoubleArray();


			for(int j=0; j < ngdcnt;j++)
			{
			grandMeanXValues  = new DoubleArray();
			for(int i=0;i < ncount;i++)
			{
			grandMeanXValues.Add(i);
			grandMeanYValues.Add(grandMean);
			}
			}

			xdata   = grandMeanXValues.GetElements();
			yvals =  grandMeanYValues.GetElements();

			SPCControlPlotObjectData gm2d = chartobjects.grandMeanData;
			// The object's limit value is also set to the grand mean.
			gm2d.LimitValue = grandMean;
			EventSimpleDataset sm2 =  new EventSimpleDataset("GrandMean", tlist,xdata,yvals);
			 gm2d.plotEventSimpleDataset = sm2;
			 chartobjects.autoScaleArrayList.Add(sm2);
			}

		// New arrays are allocated because the measurement loop may have replaced xdata and yvals
		// with shorter filtered arrays.
		yvals=new double[ncount];
		xdata=new double[ncount];

		for(int i=0;i<chartobjects.ControlLimitData.Count;i++)
		{
		SPCControlPlotObjectData o = chartobjects.GetControlLimitData(i);
		// Limit modes other than 3 and 0 get a dataset from their per-record history, and that
		// dataset also takes part in y scaling.
		if(o.limitMode != 3 && o.limitMode != 0)
			{
			double[] editedHist = new double[ncount];
				for(int j=0;j < ncount;j++)
				{
				xdata[j]=j;
				// The history is read at each record index, up to the full record count.
				editedHist[j]=o.ControlLimitRecord.GetControlLimitHistoryValue(j);
				}
			o.plotEventSimpleDataset = new EventSimpleDataset("UCL Data", tlist,xdata,editedHist) ;
			chartobjects.autoScaleArrayList.Add(o.plotEventSimpleDataset);
			}
		}
			}
		}

		void InitializeChartDataset(SPCChartObjects chartobjects)
			{
			if(chartData!= null)
			{
			// This is a wrapper that builds the event datasets only when data exists.
			InitializeChartEventDataset(chartobjects);
			}
		}

		bool IsXLinearAxisStringMode()
			{
			// The result is true only in sample-value x scaling with either the events-only or the
			// time label mode.
			bool isxlinaxis = false;
					if(xScaleMode == xAXISSCALING_SAMPLE_VALUE )
					{
					isxlinaxis = (xAxisStringLabelMode == QCSPCConstants.EVENTS_ONLY
					                ||
							  xAxisStringLabelMode == SPCXAXIS_LABEL_TIME );
					}
			return isxlinaxis;
		}

		void InitializeStartTimeIndexes(SPCChartObjects chartobjects)
		{
			// When the scroll bar is enabled, the existing window is left untouched.
			if(adjEnableScrollBar==false)
			{
				// The view ends at the newest record; with 100 records and 20 per chart the start
				// is 80 and the stop 99.
				chartData.datatableStartIndex = Math.Max(0,chartData.CurrentNumberRecords - chartData.numRecordsPerChart);
				// The stop index is the last record inside the window, and it never goes past the
				// newest record.
				chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords-1,chartData.datatableStartIndex
				     + chartData.numRecordsPerChart - 1);
				// The start time is taken from record 0, not from the window start.
				chartData.chartStartTime = chartData.GetTimeValue(0);
			}
		}

		void InitializeDataToolTips(SPCChartObjects chartobjects)
		{
			if(chartData!= null)
			{
			// When tooltips are disabled, the templates and the mouse listener are not set up.
			if(enableDataToolTip == true)
				{
				if(primaryChart.yAxisLab != null)
					{
					// Tooltip y values show two more decimal places than the axis labels, so a
					// label with 1 decimal gives a tooltip with 3.
					int decLabel = primaryChart.yAxisLab.AxisLabelsDecimalPos+2;
					((NumericLabel)chartobjects.datatooltip.YValueTemplate).DecimalPos = decLabel;
					}
				if(xScaleMode == xAXISSCALING_SAMPLE_VALUE )
					{
					// In sample-value scaling, x values show as whole numbers.
					chartobjects.XValueTemplate.DecimalPos = 0;
					chartobjects.datatooltip.SetXValueTemplate(chartobjects.XValueTemplate);
					}
				else if(xScaleMode == 2)
					{
					chartobjects.datatooltip.SetXValueTemplate(chartobjects.xTimeValueTemplate);
					}
					else if(xScaleMode == 5)
					{
					chartobjects.datatooltip.SetXValueTemplate(chartobjects.xTimeValueTemplate);
					}

				chartobjects.datatooltip.SetChartObjComponent(this);
				// The tooltip is registered as a mouse listener on each call made while tooltips
				// are enabled.
				base.MouseListeners.AddMouseListener(chartobjects.datatooltip);
				}
			// The enable state is applied even when tooltips are off, so an existing tooltip is
			// switched off.
			chartobjects.datatooltip.SetEnable(enableDataToolTip);
			}
		}

		void InitializeStartBatchIndexes(SPCChartObjects chartobjects)
		{
			if(enableScrollBar==false)
			{
				// With 100 records and 20 per chart, the start is 80 and the stop is 100.
				chartData.datatableStartIndex = Math.Max(0,chartData.CurrentNumberRecords - chartData.numRecordsPerChart);
				chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords,chartData.datatableStartIndex
				     + chartData.NumRecordsPerChart);
				// The batch axis starts at the window's first record.
				chartobjects.batchStartValue = chartData.datatableStartIndex;
			}
		}

		void InitializeStartEventIndexes(SPCChartObjects chartobjects)
		{
			// Zooming also keeps the current window, as does the scroll bar.
			if(enableZoom==false && adjEnableScrollBar==false)
			{
				chartData.datatableStartIndex = Math.Max(0,chartData.CurrentNumberRecords - chartData.numRecordsPerChart);
				chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords,chartData.datatableStartIndex
				     + chartData.NumRecordsPerChart);
				chartobjects.batchStartValue = chartData.datatableStartIndex;
			}
		}


		void InitializeBatchChart(SPCChartObjects chartobjects)
		{
			if(chartData!= null)
			{
			// set up the x,y transformations
			// call autoscale

			chartobjects.pPhysTransform1 = chartobjects.pCartesianTransform1;
			// Autoscaling runs first. The x and y scales it produces are then overridden below.
			chartobjects.pCartesianTransform1.AutoScale(chartobjects.processVariableData.plotSimpleDataset,
			                                             0, 2);

			// The start comes from the current window, and the call below changes it only when the
			// scroll bar is off.
			chartobjects.batchStartValue = chartData.datatableStartIndex;

			InitializeStartBatchIndexes(chartobjects);

			// The stop spans one window of increments. A start of 80 with increment 1 and 20 per
			// chart gives 99.
			chartobjects.batchStopValue = chartobjects.batchStartValue + chartobjects.batchIncrement*(chartData.numRecordsPerChart-1);
			chartobjects.pCartesianTransform1.SetScaleStartX(chartobjects.batchStartValue);
			chartobjects.pCartesianTransform1.SetScaleStopX(chartobjects.batchStopValue);

			// minY and maxY come from AutoScaleChartYRange, so that method must run before this
			// one.
			chartobjects.pCartesianTransform1.SetScaleStartY(chartobjects.minY);
			chartobjects.pCartesianTransform1.SetScaleStopY(chartobjects.maxY);
			}
		}

		void InitializeEventChart(SPCChartObjects chartobjects)
		{
			if(chartData!= null)
			{
			// set up the x,y transformations
			// call autoscale

			chartobjects.pEventTransform1.AutoScaleStartingValue=0.0;
			// The event transform becomes the chart's active physical transform.
			chartobjects.pPhysTransform1 = chartobjects.pEventTransform1;
			chartobjects.pEventTransform1.AutoScale(chartobjects.processVariableData.plotEventSimpleDataset,
			                                                 0, 2);

			// Unless zoom or the scroll bar keeps the current window, the next call recomputes the
			// start from the newest records.
			chartobjects.batchStartValue = chartData.datatableStartIndex;

			InitializeStartEventIndexes(chartobjects);

			// The stop value is derived from the start value exactly as in InitializeBatchChart.
			chartobjects.batchStopValue = chartobjects.batchStartValue + chartobjects.batchIncrement*(chartData.numRecordsPerChart-1);
			chartobjects.pEventTransform1.SetScaleStartX(chartobjects.batchStartValue);
			chartobjects.pEventTransform1.SetScaleStopX(chartobjects.batchStopValue);

			// The y range again depends on an earlier AutoScaleChartYRange call.
			chartobjects.pEventTransform1.SetScaleStartY(chartobjects.minY);
			chartobjects.pEventTransform1.SetScaleStopY(chartobjects.maxY);
			}
		}
		}
	}
