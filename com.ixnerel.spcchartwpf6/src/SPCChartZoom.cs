/*
 * Links a small overview plot, drawn on its own coordinate system, to the X range of the main SPC
 * chart and its optional second chart, so that a translucent box on the overview picks which
 * records the main charts show. Turning zoom on saves the chart's record count, scrollbar
 * position, bottom position and table display flags into the preZoom fields, and turning it off
 * writes them back. DefineZoomPlot adds or removes the overview objects. The mouse handlers share
 * moveObjMode, spcZoomActive and the zoom box limits: a press chooses an edge stretch, a move, or
 * a new box drawn by the base class. Moves and releases then rescale the main charts, set the
 * records per chart and table start index, and rebuild the chart.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
	internal class SPCChartZoom : ChartZoom
	{
		/// <summary>
		/// Saved copies of the chart's table display flags. SetTableLabelFlags(true) fills them
		/// when zoom turns on, and SetTableLabelFlags(false) or EnableEnabledTableItems(true)
		/// writes them back.
		/// </summary>
		internal bool preZoomEnableInputStringsDisplay=true;
		internal bool preZoomEnableTimeValues=true;
		internal bool preZoomEnableCategoryValues=true;
		internal bool preZoomEnableCalculatedValues=true;
		/// <summary>
		/// Has no initializer, so unlike the other saved flags it starts false.
		/// </summary>
		internal bool preZoomEnableProcessCapabilityValues;
		internal bool preZoomEnableTotalSamplesValues=true;
		internal bool preZoomEnableAlarmStatusValues=true;
		internal bool preZoomEnableNotes=true;
		/// <summary>
		/// The primary and secondary transforms are the ones rescaled to the zoom box. The zoom
		/// transform is transforms[0], which the base class and the overview plot use.
		/// </summary>
		EventCoordinates primaryChartTransform;
		EventCoordinates secondaryChartTransform;
		EventCoordinates zoomChartTransform;
		SPCChartBase spcbase;
		/// <summary>
		/// Records per chart before zoom. While zoomed it is also the threshold at or above which
		/// the table items are hidden.
		/// </summary>
		internal int preZoomNumRecordsPerChart=14;
		internal int preZoomScrollBarValue=0;
		internal int preRescaleOnUpdatePosition;
		EventSimpleDataset zoomDataset;
		SimpleLinePlot zoomPlot;
		SimpleLinePlot zoomHighAlarmPlot;
		SimpleLinePlot zoomLowAlarmPlot;
		internal bool preZoomEnableEntireTable=true;
		EventAxis zoomXAxis;
		EventAxisLabels zoomXAxisLabels;
		/// <summary>
		/// Eighty percent of the axis label font size, truncated to an int; a size of 12 gives 9.6,
		/// which becomes 9.
		/// </summary>
		private static ChartFont defaultZoomAxisFont=ChartText.DeriveFont(SPCChartObjects.axisLabelFont,(int) (.80 * SPCChartObjects.axisLabelFont.FontSize));
		ChartFont zoomAxisFont=defaultZoomAxisFont;
		/// <summary>
		/// Alpha 128 makes the box about half transparent, so the overview line shows through it.
		/// </summary>
		System.Windows.Media.Color zoomRectangleColor = ChartSupport.FromArgb(128,System.Windows.Media.Colors.SkyBlue);
		ChartAttribute zoomRectangleAttrib=new ChartAttribute(System.Windows.Media.Colors.SkyBlue,0.0,System.Windows.Media.DashStyles.Solid,System.Windows.Media.Colors.SkyBlue);
		Background zoomPlotBackground;
		/// <summary>
		/// Set on each press to STRETCH_X1, STRETCH_X2, EVERYWHERE or STRETCH_NONE, and read by
		/// OnMouseMove and OnMouseUp to pick the drag behaviour.
		/// </summary>
		int moveObjMode;
		/// <summary>
		/// Physical X distance from the box's left edge to the press point, kept during a move so
		/// the box does not jump under the cursor.
		/// </summary>
		double deltaXPhys;
		double deltaXDev;
		/// <summary>
		/// Smallest width, in event positions, that an edge stretch may leave the box.
		/// </summary>
		int minScaleEvents=3; /* preevent and postevents present quasi-events up to a point, then they aren't shown if there isn't enough space */
		double stretchP1;
		/// <summary>
		/// Device-unit distance within which a press counts as grabbing a box edge.
		/// </summary>
		double stretchTest=5;
		/// <summary>
		/// True from a press on the box until release. While it is true, ProcessZoomRectangle
		/// leaves the scrollbar alone.
		/// </summary>
		bool spcZoomActive=false;
		/** Constructor SPCChartZoom
		 *
		 */
		public SPCChartZoom(SPCChartBase component,EventCoordinates[] transforms,EventSimpleDataset zoomdataset,bool brescale):base(component,transforms[0],brescale)
		{
			// transforms needs at least two entries: the zoom transform first, then the primary
			// chart. A third, non-null entry is taken as the secondary chart.
			spcbase=component;
			zoomChartTransform=transforms[0];
			primaryChartTransform=transforms[1];
			if((transforms.Length>2) && (transforms[2]!=null))
				secondaryChartTransform=transforms[2];
			zoomDataset = zoomdataset;
			// Rebuilt from the translucent color, replacing the opaque attribute given by the
			// field initializer.
			zoomRectangleAttrib=new ChartAttribute(zoomRectangleColor,0.0,System.Windows.Media.DashStyles.Solid,zoomRectangleColor);
			// The box starts out covering the primary chart's current X scale.
			ZoomMinLocation.X=primaryChartTransform.ScaleMinX;
			ZoomMaxLocation.X=primaryChartTransform.ScaleMaxX;
			// In this mode the box always spans the full Y range, and only its X limits matter.
			ZoomBoxDrawMode=ZOOM_BOX_X;  /* select whether resulting zoomed image that is shown is based on the rectangle size, or the values inside the vertical lines */
		}	// End of SPCChartZoom() constructor
		/** Method UpdateZoomScale
		 *
		 */
		public void UpdateZoomScale()
		{
			// The overview axis ends at the last record index; 50 records give a stop of 49.
			zoomChartTransform.ScaleStopX=((double)spcbase.ChartData.CurrentNumberRecords)-1;
		}	// End of UpdateZoomScale()
		/** Method UpdateZoomPreParameter
		 *
		 */
		public void UpdateZoomPreParameter(int optionid)
		{
			// With zoom disabled the saved copies are left as they are.
			if(!spcbase.enableZoom)
				return;
			// Copies the one flag named by optionid into its saved copy, so that a later restore
			// uses the chart's current setting; unknown ids change nothing.
			switch(optionid)
			{
				default:
					break;
				case(SPCChartBase.INPUTSTRINGS_ID):
					preZoomEnableInputStringsDisplay=spcbase.EnableInputStringsDisplay;
					break;
				case(SPCChartBase.TIME_DATE_ID):
					preZoomEnableTimeValues=spcbase.EnableTimeValues;
					break;
				case(SPCChartBase.CATEGORY_ID):
					preZoomEnableCategoryValues=spcbase.EnableCategoryValues;
					break;
				case(SPCChartBase.CALCULATED_VALUES_ID):
					preZoomEnableCalculatedValues=spcbase.EnableCalculatedValues;
					break;
				case(SPCChartBase.PROCESS_CAP_ID):
				{
					preZoomEnableProcessCapabilityValues=spcbase.EnableProcessCapabilityValues;
						 break;
				}
				case(SPCChartBase.TOTAL_SAMPLES_ID):
					preZoomEnableTotalSamplesValues=spcbase.EnableTotalSamplesValues;
					break;
				case(SPCChartBase.ALARM_STATUS_ID):
					preZoomEnableAlarmStatusValues=spcbase.EnableAlarmStatusValues;
					break;
				case(SPCChartBase.NOTES_COMMENTS_ID):
					preZoomEnableNotes=spcbase.EnableNotes;
					break;
				case(SPCChartBase.ENTIRE_TABLE_ID):
					preZoomEnableEntireTable=spcbase.enableEntireTable;
					break;
			}
		}	// End of UpdateZoomPreParameter()
		/** Method ZoomButtonPressed
		 *
		 */
		public void ZoomButtonPressed(bool enablezoom)
		{
			// Zoom off writes the saved state back into the chart.
			if(!enablezoom)		   /* turn zoom off */
			{
				spcbase.graphBottomPos=spcbase.preZoomGraphBottomPos;
				spcbase.chartData.NumRecordsPerChart=preZoomNumRecordsPerChart;
				// The table's start index becomes the box's left edge, floored at 0, so the view
				// stays where the box was.
				preZoomScrollBarValue=(int) Math.Max(0,ZoomMinLocation.X);
				// The rescale runs first, and the start index set on the next line then overrides
				// whatever it chose.
				spcbase.RescaleGraphsToScrollbar((int) spcbase.HScrollBar1.Value);
				spcbase.chartData.datatableStartIndex=preZoomScrollBarValue;
				spcbase.enableEntireTable=preZoomEnableEntireTable;
				spcbase.SetEntireTableFlags(spcbase.enableEntireTable);
				SetTableLabelFlags(false);      /* restore flags to their state prior to turning on zoom */
				return;
			}
			// Else, turn zoom on
			preZoomNumRecordsPerChart=spcbase.chartData.NumRecordsPerChart;
            ZoomMinLocation.X=spcbase.HScrollBar1.Value;
			ZoomMaxLocation.X=ZoomMinLocation.X+spcbase.chartData.NumRecordsPerChart-1;
			// The current bottom position is saved before it is swapped for the zoom layout's
			// value, so that zoom off can restore it.
			spcbase.preZoomGraphBottomPos=spcbase.graphBottomPos;
			spcbase.graphBottomPos=spcbase.zoomGraphBottomPos;
			preZoomNumRecordsPerChart=spcbase.chartData.NumRecordsPerChart;
			preZoomScrollBarValue=(int) spcbase.HScrollBar1.Value;   /* save this value so the states can be reinstated when zoom is canceled */
			preZoomEnableEntireTable=spcbase.enableEntireTable;
			preRescaleOnUpdatePosition=spcbase.rescaleOnUpdatePosition;
			SetTableLabelFlags(true);   /* save all display table flags */
		}	// End of ZoomButtonPressed()
		/** Method EnableEnabledTableItems
		 *
		 */
		private void EnableEnabledTableItems(bool enable)
		{
			// true copies the eight saved flags back into the chart, as SetTableLabelFlags(false)
			// does; false hides all eight items.
			if(enable)
			{
				spcbase.enableInputStringsDisplay=preZoomEnableInputStringsDisplay;
				spcbase.enableTimeValues=preZoomEnableTimeValues;
				spcbase.enableCategoryValues=preZoomEnableCategoryValues;
				spcbase.enableCalculatedValues=preZoomEnableCalculatedValues;
				spcbase.enableProcessCapabilityValues=preZoomEnableProcessCapabilityValues;
				spcbase.enableTotalSamplesValues=preZoomEnableTotalSamplesValues;
				spcbase.enableAlarmStatusValues=preZoomEnableAlarmStatusValues;	
				spcbase.enableNotes=preZoomEnableNotes;
			}
			else
			{
				spcbase.enableInputStringsDisplay=false;
				spcbase.enableTimeValues=false;
				spcbase.enableCategoryValues=false;
				spcbase.enableCalculatedValues=false;
				spcbase.enableProcessCapabilityValues=false;
				spcbase.enableTotalSamplesValues=false;
				spcbase.enableAlarmStatusValues=false;	
				spcbase.enableNotes=false;
			}
		}
		/** Method SetTableLabelFlags
		 *
		 */
		private void SetTableLabelFlags(bool save)
		{
			// true copies the chart's flags into the saved copies, and false writes them back. Two
			// saves without a restore in between overwrite the first saved state.
			if(save)
			{
				preZoomEnableInputStringsDisplay=spcbase.enableInputStringsDisplay;
				preZoomEnableTimeValues=spcbase.enableTimeValues;
				preZoomEnableCategoryValues=spcbase.enableCategoryValues;
				preZoomEnableCalculatedValues=spcbase.enableCalculatedValues;
				preZoomEnableProcessCapabilityValues=spcbase.enableProcessCapabilityValues;
				preZoomEnableTotalSamplesValues=spcbase.enableTotalSamplesValues;
				preZoomEnableAlarmStatusValues=spcbase.enableAlarmStatusValues;	
				preZoomEnableNotes=spcbase.enableNotes;
			}
			else
			{
				spcbase.enableInputStringsDisplay=preZoomEnableInputStringsDisplay;
				spcbase.enableTimeValues=preZoomEnableTimeValues;
				spcbase.enableCategoryValues=preZoomEnableCategoryValues;
				spcbase.enableCalculatedValues=preZoomEnableCalculatedValues;
				spcbase.enableProcessCapabilityValues=preZoomEnableProcessCapabilityValues;
				spcbase.enableTotalSamplesValues=preZoomEnableTotalSamplesValues;
				spcbase.enableAlarmStatusValues=preZoomEnableAlarmStatusValues;	
				spcbase.enableNotes=preZoomEnableNotes;
			}
		}
		/** Method DefineZoomPlot
		 *
		 */
		public void DefineZoomPlot(bool add)
		{
			// Objects from a previous add are removed first, through the recursive call, so they
			// are never left on the chart twice.
			if(add)
			{
				// A repeated add first removes the objects of the previous add, which only
				// zoomPlot still refers to.
				if(zoomPlot!=null)
					DefineZoomPlot(false);
				// Gives the box drawn by the base class the translucent fill.
				ChartObjAttributes = zoomRectangleAttrib;
				// The overview background takes the primary plot's fill color and adds a one-pixel
				// black border.
				zoomPlotBackground=new Background(zoomChartTransform,1,new ChartAttribute(System.Windows.Media.Colors.Black,1,System.Windows.Media.DashStyles.Solid,spcbase.PrimaryChart.PlotBackground.ChartObjAttributes.FillColor));
				// Draws the process data on the overview with the primary chart's own line
				// attribute object, which is passed in without being cloned.
				zoomPlot=new SimpleLinePlot(zoomChartTransform,zoomDataset,spcbase.PrimaryChart.processVariableData.plotLineAttrib);
				zoomChartTransform.UpdateMegaDataset();
				zoomXAxis=new EventAxis(zoomChartTransform,ChartObj.X);
				zoomXAxis.AxisMajorTickLength=3;
				zoomXAxis.AxisMinorTickLength=1;
				zoomXAxisLabels = new EventAxisLabels(zoomXAxis);
				zoomXAxisLabels.TextFont=zoomAxisFont;
				zoomXAxisLabels.CrossoverAppendMode=CrossoverMode.APPEND_LABEL;
                // Auto event labels are copied only when the primary chart uses them; otherwise
                // the overview labels keep their defaults.
                if (spcbase.PrimaryChart.xEventAxisLab.EventLabelMode==EventAxisLabels.EVENT_AXIS_AUTO_LABELS)
				{
					zoomXAxisLabels.EventLabelMode=spcbase.PrimaryChart.xEventAxisLab.EventLabelMode;
					zoomXAxis.TickRule= ChartObj.TICK_RULE.EVENT_DIVISIONS;  /* prevents autoscale from extending the axis due to axis labels */
					zoomXAxis.CalcAutoAxis();
					zoomXAxisLabels.CalcAutoAxisLabels();
				}
				/* high alarm plot */
				EventSimpleDataset tdataset1=spcbase.PrimaryChart.GetControlLimitData(SPCChartObjects.ucl).plotEventSimpleDataset;
                // The attribute is cloned, so setting the width to 1 here leaves the primary
                // chart's UCL line unchanged.
                ChartAttribute lattrib1 = (ChartAttribute)spcbase.PrimaryChart.GetControlLimitData(SPCChartObjects.ucl).plotLineAttrib.Clone();
				lattrib1.LineWidth=1;
				zoomHighAlarmPlot=new SimpleLinePlot(zoomChartTransform,tdataset1,lattrib1);			/* the control plot uses SimpleDataset for zooming */
                /* low alarm plot */
                EventSimpleDataset tdataset2 = spcbase.PrimaryChart.GetControlLimitData(SPCChartObjects.lcl).plotEventSimpleDataset;
                // Same clone-then-thin step for the LCL line.
                ChartAttribute lattrib2 = (ChartAttribute)spcbase.PrimaryChart.GetControlLimitData(SPCChartObjects.lcl).plotLineAttrib.Clone();
				lattrib2.LineWidth=1;
                zoomLowAlarmPlot = new SimpleLinePlot(zoomChartTransform, tdataset2, lattrib2);			/* the control plot uses SimpleDataset for zooming */
				// zoomPlot acts as the marker for whether the overview objects are already added.
				if(!spcbase.GetChartObjectsArrayList().Contains(zoomPlot))
				{
					spcbase.AddChartObject(zoomXAxis);
					spcbase.AddChartObject(zoomXAxisLabels);
					spcbase.AddChartObject(zoomPlot);
					spcbase.AddChartObject(zoomHighAlarmPlot);
					spcbase.AddChartObject(zoomLowAlarmPlot);
					// The background is checked on its own before it is added.
					if(!spcbase.GetChartObjectsArrayList().Contains(zoomPlotBackground))
						spcbase.AddChartObject(zoomPlotBackground);
				}
			}
			else
			{
				// Deletion happens only when the objects are on the chart.
				if(spcbase.GetChartObjectsArrayList().Contains(zoomPlot))
				{
					spcbase.DeleteChartObject(zoomXAxis);
					spcbase.DeleteChartObject(zoomXAxisLabels);
					spcbase.DeleteChartObject(zoomPlot);
					spcbase.DeleteChartObject(zoomHighAlarmPlot);
					spcbase.DeleteChartObject(zoomLowAlarmPlot);
					spcbase.DeleteChartObject(zoomPlotBackground);

				}
				// Clearing both references lets the next add build new objects.
				zoomPlot=null;
				zoomPlotBackground=null;
			}
		}	// End of DefineZoomPlot()
		/** Method OnMouseDown
		 *
		 */
		override public void OnMouseDown(System.Windows.Input.MouseButtonEventArgs mouseevent)
		{
			// The mode is reset on every press, so a press that misses the box cannot reuse an old
			// mode.
			moveObjMode=STRETCH_NONE;
			if(ErrorCheck(ERR_TEXT)!=0)
				return;
			if(!ObjEnable)
			{
				return;
			}
			// Only the button configured on the zoom object is handled; any other press is
			// ignored.
			if(GetMouseButtonPressed(mouseevent)==ButtonMask)
			{
				/* only process events on or within the zoom box */
				if(FillRectangleShape!=null)
				{
				    System.Windows.Point mloc=mouseevent.GetPosition(ChartObjComponent);
					Rectangle2D prect=ChartObjScale.GetPlotRect();
					System.Windows.Point screen=new System.Windows.Point(mloc.X,mloc.Y);
					if(prect.Contains(screen.X,screen.Y))
					{
						Rectangle2D dev1=FillRectangleShape.BoundingBoxRect;
						// The left edge is tested before the right, so on a box narrower than
						// stretchTest a press near both edges stretches the left one.
						if(Math.Abs(FillRectangleShape.BoundingBoxRect.X-screen.X) < stretchTest)
						{
							moveObjMode=STRETCH_X1;
							Point2D pt=new Point2D(screen.X,screen.Y);
							Point2D pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.DEVICE_TO_PHYSICAL,pt,ChartObj.X);
							stretchP1=pphys.X;
							pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.PHYSICAL_TO_DEVICE,pphys,ChartObj.Y);
							stretchP1=pphys.X;
							spcZoomActive=true;
							return;                    
						}
						else
							if(Math.Abs(FillRectangleShape.BoundingBoxRect.GetX2()-screen.X) < stretchTest)
						{
							moveObjMode=STRETCH_X2;
							Point2D pt=new Point2D(screen.X,screen.Y);
							Point2D pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.DEVICE_TO_PHYSICAL,pt,ChartObj.X);
							stretchP1=pphys.X;
							pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.PHYSICAL_TO_DEVICE,pphys,ChartObj.Y);
							stretchP1=pphys.X;
							spcZoomActive=true;
							return;                    
						}
						else	/* is the mouse over the zoom rectangle ? */
							if(dev1.Contains(screen.X,screen.Y))
						{
							Point2D pt=new Point2D(screen.X,screen.Y);
							Point2D pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.DEVICE_TO_PHYSICAL,pt,ChartObj.X);
							deltaXPhys=pphys.X-ZoomMinLocation.X;
							Dimension physdim=new Dimension(deltaXPhys,deltaXPhys);
							Dimension devdim=ChartObjScale.ConvertDimension(PhysicalCoordinates.PHYSICAL_TO_DEVICE,physdim,ChartObj.Y);
							deltaXDev=devdim.Width;
							moveObjMode=EVERYWHERE;
							spcZoomActive=true;			/* flag so update scrollbar doesn't cause recenter of Scrollbar */
							return;
						}
					}		/* end of check for mouse inside plot area */
				}		/* end of check for fill rectangle not null */
				// Presses outside the plot area or outside the box fall through to the base class.
				base.OnMouseDown(mouseevent);
			}
		}	// End of OnMouseDown()
		/** Method DrawFillRect
		 *
		 */
		public void DrawFillRect()
		{
			// Nothing is drawn unless the fill-rectangle flag is set.
			if(FillRectangleFlag)
			{
				double xmin=ZoomMinLocation.X;
				double ymin=ZoomMinLocation.Y;
				double xmax=ZoomMaxLocation.X;
				double ymax=ZoomMaxLocation.Y;
				// The box height is forced to the full Y scale. The stored width is what a later
				// move keeps constant.
				if(ZoomBoxDrawMode==ZOOM_BOX_X)
				{
					ymin=ChartObjScale.ScaleMinY;
					ymax=ChartObjScale.ScaleMaxY;
					this.FillRectanglePhysWidth=xmax-xmin;
					DrawFillRectangle(xmin,ymin,xmax,ymax);
				}
				else if(ZoomBoxDrawMode==ZOOM_BOX_Y)
				{
					xmin=ChartObjScale.ScaleMinX;
					xmax=ChartObjScale.ScaleMaxX;
					this.FillRectanglePhysWidth=ymax-ymin;
					DrawFillRectangle(xmin,ymin,xmax,ymax);
				}
				else
				{
					// For other modes the box shape is removed and cleared.
					ChartObjComponent.DeleteChartObject(FillRectangleShape);
					FillRectangleShape=null;
				}
				ChartObjComponent.UpdateDraw();
			}
		}	// End of DrawFillRect()
		/** Method OnMouseMove
		 *
		 */
		override public void OnMouseMove(System.Windows.Input.MouseEventArgs mouseevent)
		{
            System.Windows.Point mloc = mouseevent.GetPosition(ChartObjComponent);
			if(spcZoomActive)
			{
				// Move keeps the width fixed and the grab offset constant. With a width of 13 and
				// a stop of 99, dragging the min to 90 gives a max of 103, which is clamped to 99
				// and pulls the min back to 86.
				if(moveObjMode==EVERYWHERE)
				{
					Point2D pt=new Point2D(mloc.X,mloc.Y);
					Point2D pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.DEVICE_TO_PHYSICAL,pt,ChartObj.X);
					ZoomMinLocation.X=Math.Floor(Math.Max(0,pphys.X-deltaXPhys));
					ZoomMaxLocation.X=ZoomMinLocation.X+FillRectanglePhysWidth;
					if(ZoomMinLocation.X < ChartObjScale.ScaleStartX)			/* fix underflows, overflows of zoom rectangle */
					{
						ZoomMinLocation.X=ChartObjScale.ScaleStartX;
						ZoomMaxLocation.X=ZoomMinLocation.X+FillRectanglePhysWidth;
					}
					if(ZoomMaxLocation.X > ChartObjScale.ScaleStopX)
					{
						ZoomMaxLocation.X=ChartObjScale.ScaleStopX;
						ZoomMinLocation.X=Math.Max(0,ZoomMaxLocation.X-FillRectanglePhysWidth);
					}
					ProcessZoomRectangle(mloc);
				}
				else if(moveObjMode==STRETCH_X1)
				{
					// A left-edge stretch moves only the min. If fewer than minScaleEvents remain,
					// the min is pushed back; with a max of 40, a min dragged to 39 becomes 37.
					Point2D pt=new Point2D(mloc.X,mloc.Y);
					Point2D pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.DEVICE_TO_PHYSICAL,pt,ChartObj.X);
					ZoomMinLocation.X=Math.Max(0,pphys.X);
					if(ZoomMinLocation.X < ChartObjScale.ScaleStartX)
						ZoomMinLocation.X=ChartObjScale.ScaleStartX;
					if(ZoomMaxLocation.X > ChartObjScale.ScaleStopX)
						ZoomMaxLocation.X=ChartObjScale.ScaleStopX;
					if((ZoomMaxLocation.X-ZoomMinLocation.X) < minScaleEvents)
						ZoomMinLocation.X=Math.Max(0,ZoomMaxLocation.X-minScaleEvents);
					ProcessZoomRectangle(mloc);
				}
				else if(moveObjMode==STRETCH_X2)
				{
					// A right-edge stretch moves only the max. The minimum-width rule runs after
					// the clamp to ScaleStopX, so it wins when the two conflict.
					Point2D pt=new Point2D(mloc.X,mloc.Y);
					Point2D pphys=ChartObjScale.ConvertCoord(PhysicalCoordinates.DEVICE_TO_PHYSICAL,pt,ChartObj.X);
					ZoomMaxLocation.X=pphys.X;
					if(ZoomMinLocation.X < ChartObjScale.ScaleStartX)
						ZoomMinLocation.X=ChartObjScale.ScaleStartX;
					if(ZoomMaxLocation.X > ChartObjScale.ScaleStopX)
						ZoomMaxLocation.X=ChartObjScale.ScaleStopX;
					if((ZoomMaxLocation.X-ZoomMinLocation.X) < minScaleEvents)
						ZoomMaxLocation.X=ZoomMinLocation.X+minScaleEvents;
					ProcessZoomRectangle(mloc);
				}
				else
					base.OnMouseMove(mouseevent);
			}
			else
				// A press outside the box started a new box in the base class, which draws it
				// while the mouse is dragged.
				base.OnMouseMove(mouseevent);
		}	// End of OnMouseMove()
		/** Method ProcessZoomRectangle
		 *
		 */
		void ProcessZoomRectangle(System.Windows.Point pmouse)
		{
			// The chart is rescaled from the box's min and the stored box width, not from
			// ZoomMaxLocation.
			ZoomMinLocation.X=Math.Max(0,ZoomMinLocation.X);
			double xmin=ZoomMinLocation.X;
			double xmax=xmin+FillRectanglePhysWidth;
			// A box narrower than 2 physical units leaves the charts unchanged.
			if(Math.Abs(xmax-xmin) < 2)			/* must have at least two events on screen */
				return;
			// Rounds outward and clamps to the first and last event. With a min of 20.3 and a
			// width of 13, the result is start 20 and stop 34: 14 intervals, and 15 records set
			// below.
			primaryChartTransform.ScaleStartX=Math.Max(primaryChartTransform.FirstEvent.Position,Math.Floor(xmin));
			primaryChartTransform.ScaleStopX=Math.Min(Math.Ceiling(xmax),primaryChartTransform.LastEvent.Position);
			// A second chart, when present, follows the primary chart's X range.
			if(spcbase.spcChartNumberOfCharts > 1)
			{
				secondaryChartTransform.ScaleStartX=primaryChartTransform.ScaleStartX;
				secondaryChartTransform.ScaleStopX=primaryChartTransform.ScaleStopX;
			}
			int newstart=(int) primaryChartTransform.ScaleStartX;
			int newnumberEvents=(int) (primaryChartTransform.ScaleStopX-primaryChartTransform.ScaleStartX);
			// When the zoomed range reaches the pre-zoom record count, the table items are hidden;
			// a narrower range shows the saved selection again.
			if(newnumberEvents >= preZoomNumRecordsPerChart)
				EnableEnabledTableItems(false);
			else
				EnableEnabledTableItems(true);	
			spcbase.chartData.NumRecordsPerChart=newnumberEvents+1;			/* include the final plus endpoint in the count */
			spcbase.chartData.datatableStartIndex=newstart;   
			// While a drag is active, the scrollbar is not written, which stops its handler from
			// recentring the view.
			if(!spcZoomActive)
				spcbase.HScrollBar1.Value=(int) Math.Max(0,ZoomMinLocation.X);		/* must keep scrollbar in scale with zoom box */
			spcbase.RebuildChartUsingCurrentData();
		}	// End of ProcessZoomRectangle()
		/** Method OnMouseUp
		 *
		 */
		override public void OnMouseUp(System.Windows.Input.MouseButtonEventArgs mouseevent)
		{
			// ZoomObjActive is read before base.OnMouseUp runs, and this captured value decides
			// whether a newly drawn box is applied.
			bool active=ZoomObjActive;
			spcZoomActive=false;
			// While the scrollbar is set from here, its scroll event is turned off, so that
			// setting it cannot start a loop.
			spcbase.hScrollbarDisabled=true;		/* disable the scrolling event to prevent infinite loop while setting the scrollbar value while zoom is active */
			base.OnMouseUp(mouseevent);
		    System.Windows.Point mloc = mouseevent.GetPosition(ChartObjComponent);
			if(active)
			{
				// A box just drawn through the base class is read back in physical units.
				double xmin=GetZoomMin(SPCChartZoom.ZOOM_BOX).X;
				double xmax=GetZoomMax(SPCChartZoom.ZOOM_BOX).X;
				// Boxes less than 3 events wide are ignored. The flags are reset here because this
				// path returns early.
				if(Math.Abs(xmax-xmin) < 3)			/* must have enough events on screen before the plot can be redrawn */
				{
					spcbase.hScrollbarDisabled=false;
					moveObjMode=STRETCH_NONE;
					return;
				}
				// A box dragged right to left gives xmin > xmax; swapping them lets the range math
				// below assume min before max.
				if(xmin > xmax)					/* reverse region if rectangle was created from right to left */
				{
					double xtmp=xmin;
					xmin=xmax;
					xmax=xtmp;
				}
				// Unlike ProcessZoomRectangle, the start here is clamped to 0, not to the first
				// event's position.
				primaryChartTransform.ScaleStartX=Math.Max(0,Math.Floor(xmin));
				primaryChartTransform.ScaleStopX=Math.Min(Math.Ceiling(xmax),primaryChartTransform.LastEvent.Position);
				if(spcbase.spcChartNumberOfCharts > 1)
				{
					secondaryChartTransform.ScaleStartX=primaryChartTransform.ScaleStartX;
					secondaryChartTransform.ScaleStopX=primaryChartTransform.ScaleStopX;
				}
				int newstart=(int) primaryChartTransform.ScaleStartX;
				int newnumberEvents=(int) (primaryChartTransform.ScaleStopX-primaryChartTransform.ScaleStartX);
				// This path switches table items with SetEntireTableFlags rather than the saved
				// per-item flags.
				if(newnumberEvents >= preZoomNumRecordsPerChart)
					spcbase.SetEntireTableFlags(false);
				else
					spcbase.SetEntireTableFlags(true);				/* reset all the items that are enabled */
				spcbase.chartData.NumRecordsPerChart=newnumberEvents+1;			/* include the final plus endpoint in the count */
				spcbase.chartData.datatableStartIndex=newstart;   
				spcbase.RebuildChartUsingCurrentData();
			}
			else if(moveObjMode>STRETCH_NONE)  /* If stretch occurred, notify updatePosition of new start position */
			{
				DrawFillRect();			/* delete the object and draw it one final time, to process the mouse release event */
				// spcZoomActive was already cleared above, so this call also moves the scrollbar
				// to the box.
				ProcessZoomRectangle(mloc);
				spcZoomActive=false;
				spcbase.HScrollBar1.Value=(int) Math.Max(0,ZoomMinLocation.X);		/* must keep scrollbar in scale with zoom box */
			}
			// The drag state is cleared on every path that reaches the end, so the next press
			// starts fresh.
			spcZoomActive=false;
			spcbase.hScrollbarDisabled=false;
			moveObjMode=STRETCH_NONE;
		}	// End of OnMouseUp()
	}	// End of class SPCChartZoom 
}
