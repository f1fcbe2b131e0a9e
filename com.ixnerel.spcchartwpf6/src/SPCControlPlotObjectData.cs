/*
 * Holds the styling, datasets, plot object and label for one plotted line of an SPC chart, with
 * the styling chosen by an integer limit type. Each constructor passes into
 * InitSPCControlPlotObjectData. That method copies one of the default ChartAttribute sets into
 * plotLineAttrib, and for types 11 and 12 it also sets the symbol attributes and symbol number.
 * The limit value and text are read and written through the SPCControlLimitRecord, so that record
 * must be assigned before LimitValue, LimitString or Reset are used. Copy replaces attributes,
 * datasets and the plot with clones of the source's, shares the record and parent, and sets Enable
 * last. Clone builds a default instance and then lets Copy overwrite it.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using ArrayList = System.Collections.ArrayList;
using System.Windows.Markup;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
/// <summary>
/// SPCControlPlotObjectData performs low-level control chart plot functions. It holds the parameters used to draw control lines on the plot
/// area of a SPCChart.
/// </summary>	
public class SPCControlPlotObjectData : ChartObj
   {
   // label placement options

   //@exclude
   public const int SPC_CONTROL_LABEL_INSIDE_PLOTAREA    = 0;
   //@exclude
   public const int SPC_CONTROL_LABEL_OUTSIDE_PLOTAREA   = 1;
   // sampled data line and symbol style in SPCControlPlotObjectData();
    internal ChartAttribute defaultSamplePlotLineAttrib = new ChartAttribute(Colors.Blue, 1, DashStyles.Solid);

    // measured data line and symbol in SPCControlPlotObjectData();
    internal ChartAttribute defaultMeasuredPlotLineAttrib = new ChartAttribute(Colors.Green, 2, DashStyles.Solid);

     // lower control limit line and symbol in SPCControlPlotObjectData();
    internal ChartAttribute defaultLCLPlotLineAttrib = new ChartAttribute(SPCControlLimitRecord.defaultLowAlarmColor, 3, DashStyles.Solid);

     // normal center line and symbol in SPCControlPlotObjectData();
    internal ChartAttribute defaultTargetPlotLineAttrib = new ChartAttribute(SPCControlLimitRecord.defaultTargetColor, 3, DashStyles.Solid);

     // upper control limit line and symbol in SPCControlPlotObjectData();
   internal ChartAttribute defaultUCLPlotLineAttrib = new ChartAttribute(SPCControlLimitRecord.defaultHighAlarmColor, 3, DashStyles.Solid);

    // lower specification limit line in SPCControlPlotObjectData();
    internal ChartAttribute defaultLowSpecLimitPlotLineAttrib = new ChartAttribute(SPCControlLimitRecord.defaultLowSpecLimitColor, 3, DashStyles.Solid);

    // upper specification limit line in SPCControlPlotObjectData();
    internal ChartAttribute defaultHighSpecLimitPlotLineAttrib = new ChartAttribute(SPCControlLimitRecord.defaultHighSpecLimitColor, 3, DashStyles.Solid);

    // Symbols for measured data
    internal int defaultMeasuredDataPlotSymbol = 11;

    // Symbols for sampled data
    internal int defaultSampledDataPlotSymbol = 5;

    /// <summary>
    /// Font for the limit label, at size 10 and bold; its family name is looked up in the
    /// SPCChartStrings string table.
    /// </summary>
    internal ChartFont labelFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 10, FontStyles.Normal, FontWeights.Bold);

    /// <summary>
    /// Line style actually used for the plot. InitSPCControlPlotObjectData copies a default set
    /// into this instance instead of replacing it, so a reference obtained through PlotLineAttrib
    /// stays valid. This green width-3 initializer is overwritten for every limit type the switch
    /// handles.
    /// </summary>
    internal ChartAttribute plotLineAttrib = new ChartAttribute(Colors.Green, 3, DashStyles.Solid);

    internal ChartAttribute labelAttrib = new ChartAttribute(Colors.Black, 1, DashStyles.Solid);

    /// <summary>
    /// Symbol style; only limit types 11 and 12 overwrite it, so every other type keeps this blue
    /// default.
    /// </summary>
    internal ChartAttribute plotSymbolAttrib = new ChartAttribute(Colors.Blue, 1, DashStyles.Solid, Colors.Blue);

    /// <summary>
    /// Symbol number used for the plot; it starts at 11 and is replaced only for limit types 11 and
    /// 12.
    /// </summary>
    internal int plotSymbol = 11;
    /// <summary>
    /// Size given to the symbol attribute by InitSPCControlPlotObjectData for types 11 and 12.
    /// Changing it later has no effect until that method runs again.
    /// </summary>
    internal int defaultPlotSymbolSize = 10;

    /// <summary>
    /// Limit type that selects the default styles; 2 matches what the parameterless constructor
    /// passes. The SPCControlLimitType setter only stores the number and does not restyle anything.
    /// </summary>
    internal int spcControlLimitType = 2;

    internal int plotLineStepMode;

    internal int labelDecs = -1;

    /// <summary>
    /// Three dataset holders; Reset empties each of them and Copy replaces each with a clone of the
    /// source's.
    /// </summary>
    internal TimeSimpleDataset plotTimeSimpleDataset = new TimeSimpleDataset();
    internal EventSimpleDataset plotEventSimpleDataset = new EventSimpleDataset();
    internal SimpleDataset plotSimpleDataset = new SimpleDataset();

    internal int plotType = 2;

    /// <summary>
    /// The one plot object returned by LinePlot, BarPlot, ScatterPlot, SPCPlotObj and
    /// LineMarkerPlot.
    /// </summary>
    internal SimpleVersaPlot spcPlotObj = new SimpleVersaPlot();

    internal StringLabel lineLabelObj = new StringLabel();

    /// <summary>
    /// Label placement, one of the two SPC_CONTROL_LABEL constants; it defaults to outside the plot
    /// area.
    /// </summary>
    internal int labelPosition = SPC_CONTROL_LABEL_OUTSIDE_PLOTAREA;

    /// <summary>
    /// Owning chart objects; this stays null unless it is given to the four-argument constructor or
    /// initializer, or set through ParentChartObjects.
    /// </summary>
    internal SPCChartObjects parentChartObjects = null;

    /// <summary>
    /// Record that holds the limit value and text. It stays null after the constructors that take
    /// no record, so LimitValue, LimitString and Reset throw NullReferenceException until
    /// ControlLimitRecord is assigned.
    /// </summary>
    internal SPCControlLimitRecord controlLimitRecord;

    internal int limitMode = 1;
    // If true, draws limit value at end of plot line.
    internal bool labelLimit = true;

    internal Point2D controlLimitLabelNudge = new Point2D(2, 4);

    /// <summary>
    /// Sigma level stored by InitSPCControlPlotObjectData; the constructors without a sigma
    /// argument pass SPCControlParameters.defaultControlLimitSigmaLevel.
    /// </summary>
    internal double controlLimitSigmaLevel = SPCControlParameters.defaultControlLimitSigmaLevel;

    /// <summary>
    /// Holds the enable state. The Enable setter also pushes this state to the plot and label
    /// objects, but assigning the field directly does not.
    /// </summary>
    internal bool enable = true;

    /// <summary>
    /// SPCControlPlotObjectLimitData(SPCCHARTTYPE_IMRChart) constructor.  Sets line and symbol styles to defaults in SPCControlPlotObjectData().
    /// </summary>	
    ///
    public SPCControlPlotObjectData()
   {
        // Limit type 2 falls in the 2/4/6/8 group, so a default instance gets the
        // DefaultUCLPlotLineAttrib line style: high-alarm colour, width 3, solid.
        InitSPCControlPlotObjectData(2, SPCControlParameters.defaultControlLimitSigmaLevel);
   }


     /// <summary>
     /// SPCControlPlotObjectLimitData(SPCCHARTTYPE_IMRChart) constructor.  Sets line and symbol styles to defaults in SPCControlPlotObjectData().
     /// </summary>	
     ///  
     public SPCControlPlotObjectData(SPCChartObjects chartobjects, SPCControlLimitRecord controllimitrecord, int limittype, double sigmalevel)
    {
        // Field initializers have already run at this point, so the default attribute sets exist
        // before the initializer copies from them.
        InitSPCControlPlotObjectData(chartobjects, controllimitrecord, limittype, sigmalevel);
    }
    /// <summary>
    /// SPCControlPlotObjectData(SPCARTTYPE_IMRChart) constructor.  Sets line and symbol styles according to
    /// characteristic type indicated by limittype.
    /// </summary>	
    ///
    public SPCControlPlotObjectData(int limittype)
    {
        InitSPCControlPlotObjectData(limittype, SPCControlParameters.defaultControlLimitSigmaLevel);
    }
    /// <summary>
    /// SPCControlPlotObjectData(SPCARTTYPE_IMRChart) constructor.  Sets line and symbol styles according to
    /// characteristic type indicated by limittype.
    /// </summary>	
    ///
    public SPCControlPlotObjectData(int limittype, double sigmalevel)
    {
        InitSPCControlPlotObjectData(limittype, sigmalevel);
    }
    // Initializes object

    //@exclude
    public void InitSPCControlPlotObjectData(int limittype, double sigmalevel)
    {
        // Both values are stored before the switch, even when the type matches no case. An
        // unlisted type such as 13 leaves every style as it was.
        spcControlLimitType = limittype;
        controlLimitSigmaLevel = sigmalevel;

        switch (spcControlLimitType)
        {
            case 11:

                // Line and symbol both take the measured-data defaults; with the defaults as
                // declared this gives a green width-2 line and green symbols.
                plotLineAttrib.Copy(defaultMeasuredPlotLineAttrib);
                plotSymbolAttrib.Copy(defaultMeasuredPlotLineAttrib);
               
                // Fill is switched on and set to the primary colour just copied, so the filled
                // symbol matches the line colour.
                plotSymbolAttrib.FillFlag = true;
                plotSymbolAttrib.FillColor = plotSymbolAttrib.PrimaryColor;
                plotSymbolAttrib.SymbolSize = defaultPlotSymbolSize;
                plotSymbol = defaultMeasuredDataPlotSymbol;
                break;

            // Types 1, 3, 5 and 7 share the lower control limit style. Only the line changes here;
            // the symbol attributes and symbol number keep their current values.
            case 1:
            case 3:
            case 5:
            case 7:

                plotLineAttrib.Copy(defaultLCLPlotLineAttrib);                
                break;

            // Type 0 takes the target line style and also leaves the symbol settings untouched.
            case 0:

                plotLineAttrib.Copy(defaultTargetPlotLineAttrib);
                break;

            // Types 2, 4, 6 and 8 share the upper control limit style.
            case 2:
            case 4:
            case 6:
            case 8:

                plotLineAttrib.Copy(defaultUCLPlotLineAttrib);
                break;

            // Types 9 and 10 take the specification limit colours rather than the control limit
            // colours.
            case 9:

                plotLineAttrib.Copy(defaultLowSpecLimitPlotLineAttrib);
                break;

            case 10:

                plotLineAttrib.Copy(defaultHighSpecLimitPlotLineAttrib);
                break;

            // Same steps as type 11, but with the sample defaults: a blue width-1 line and symbol,
            // and the symbol number from DefaultSampledDataPlotSymbol, 5 by default.
            case 12:

                plotLineAttrib.Copy(defaultSamplePlotLineAttrib);
                plotSymbolAttrib.Copy(defaultSamplePlotLineAttrib);
                
                plotSymbolAttrib.FillFlag = true;
                plotSymbolAttrib.FillColor = plotSymbolAttrib.PrimaryColor;
                plotSymbolAttrib.SymbolSize = defaultPlotSymbolSize;
                plotSymbol = defaultSampledDataPlotSymbol;
                break;

        }
    }

    // Initializes object

    //@exclude
    public void InitSPCControlPlotObjectData(SPCChartObjects chartobjects, SPCControlLimitRecord controllimitrecord, int limittype, double sigmalevel)
    {
        // The record and parent are stored first; the styles by limit type are the same as in the
        // overload without them.
        controlLimitRecord = controllimitrecord;
        parentChartObjects = chartobjects;
        InitSPCControlPlotObjectData(limittype, sigmalevel);
    }

    // ACCESSORS

    public ChartAttribute DefaultSamplePlotLineAttrib
    {
        // The DefaultXxx setters only replace the stored reference. The current plotLineAttrib
        // keeps the values it copied until InitSPCControlPlotObjectData runs again.
        get { return defaultSamplePlotLineAttrib; }
        set { defaultSamplePlotLineAttrib = value; }
    }

    public ChartAttribute DefaultMeasuredPlotLineAttrib
    {
        get { return defaultMeasuredPlotLineAttrib; }
        set { defaultMeasuredPlotLineAttrib = value; }
    }

      public ChartAttribute DefaultLCLPlotLineAttrib
    {
        get { return defaultLCLPlotLineAttrib; }
        set { defaultLCLPlotLineAttrib = value; }
    }

      public ChartAttribute DefaultTargetPlotLineAttrib
    {
        get { return defaultTargetPlotLineAttrib; }
        set { defaultTargetPlotLineAttrib = value; }
    }

      public ChartAttribute DefaultUCLPlotLineAttrib
    {
        get { return defaultUCLPlotLineAttrib; }
        set { defaultUCLPlotLineAttrib = value; }
    }

      public int DefaultMeasuredDataPlotSymbol
    {
        get { return defaultMeasuredDataPlotSymbol; }
        set { defaultMeasuredDataPlotSymbol = value; }
    }

      public int DefaultSampledDataPlotSymbol
    {
        get { return defaultSampledDataPlotSymbol; }
        set { defaultSampledDataPlotSymbol = value; }
    }

      public ChartFont LabelFont
    {
        get { return labelFont; }
        set { labelFont = value;}
    }

      public ChartAttribute PlotLineAttrib
    {
        get { return plotLineAttrib; }
        // Setting this replaces the instance, so a later InitSPCControlPlotObjectData call copies
        // defaults into the new object, not the old one.
        set { plotLineAttrib = value; }
    }

      public ChartAttribute LabelAttrib
    {
        get { return labelAttrib; }
        set { labelAttrib = value; }
    }

      public ChartAttribute PlotSymbolAttrib
    {
        get { return plotSymbolAttrib; }
        set { plotSymbolAttrib = value; }
    }

      public int PlotSymbol
    {
        get { return plotSymbol; }
        set { plotSymbol = value; }
    }

      public int DefaultPlotSymbolSize
    {
        get { return defaultPlotSymbolSize; }
        set { defaultPlotSymbolSize = value; }
    }

      public int PlotLineStepMode
    {
        get { return plotLineStepMode; }
        set { plotLineStepMode = value; }
    }

    public double LimitValue
    {
        // Reads and writes go straight to controlLimitRecord. Objects that share one record after
        // Copy therefore see the same value.
        get { return controlLimitRecord.ControlLimitValue; }
        set { controlLimitRecord.ControlLimitValue = value; }
    }

    public string LimitString
    {
        get { return controlLimitRecord.ControlLimitText; }
        set { controlLimitRecord.ControlLimitText = value; }
    }

    public int LabelDecs
    {
        get { return labelDecs; }
        set { labelDecs = value; }
    }

      public TimeSimpleDataset PlotTimeSimpleDataset
    {
        get { return plotTimeSimpleDataset; }
    }

      public EventSimpleDataset PlotEventSimpleDataset
    {
        get { return plotEventSimpleDataset; }
    }

      public SimpleDataset PlotSimpleDataset
    {
        get { return plotSimpleDataset; }
    }

    /// <summary>
    /// All five plot accessors return the same SimpleVersaPlot, so settings made through one are
    /// seen through the others.
    /// </summary>
    public SimpleVersaPlot LinePlot
    {
        get { return spcPlotObj; }
    }

    public SimpleVersaPlot BarPlot
    {
        get { return spcPlotObj; }
    }

    public SimpleVersaPlot ScatterPlot
    {
        get { return spcPlotObj; }
    }

    public SimpleVersaPlot SPCPlotObj
    {
        get { return spcPlotObj; }
    }

    public SimpleVersaPlot LineMarkerPlot
    {
        get { return spcPlotObj; }
    }

      public int LabelPosition
    {
        get { return labelPosition; }
        set { labelPosition = value; }
    }

      public int SPCControlLimitType
    {
        get { return spcControlLimitType; }
        set { spcControlLimitType = value; }
    }

      public int LimitMode
    {
        get { return limitMode; }
        set { limitMode = value; }
    }

      public bool LabelLimit
    {
        get { return labelLimit; }
        set { labelLimit = value; }
    }

      public Point2D ControlLimitLabelNudge
    {
        get { return controlLimitLabelNudge; }
        set { controlLimitLabelNudge = value; }
    }

      public double ControlLimitSigmaLevel
    {
        get { return controlLimitSigmaLevel; }
        set { controlLimitSigmaLevel = value; }
    }	

    // enable all objects associated with the control plot object so that they will
    // be displayed on the chart
    public bool Enable
    {
        get { return enable; }

        set
        {
            enable = value;

            // LinePlot and LineLabelObj are read at the moment of setting. A label assigned to
            // LineLabelObj afterwards keeps its own enable state until Enable is set again.
            if (enable)
            {
                LinePlot.ChartObjEnable = 1;
                LineLabelObj.ChartObjEnable = 1;
            }
            else
            {
                LinePlot.ChartObjEnable = 0;
                LineLabelObj.ChartObjEnable = 0;
            }

        }
    }
    public SPCControlLimitRecord ControlLimitRecord
    {
        get { return controlLimitRecord; }
        set { controlLimitRecord = value; }
    }

    public SPCChartObjects ParentChartObjects
    {
        get { return parentChartObjects; }
        set { parentChartObjects = value; }
    }

    public StringLabel LineLabelObj
    {
        get { return lineLabelObj; }
        set { lineLabelObj = value; }
    }

    /// <summary>
    /// Copy assigns the value of source to this object.
    /// </summary>
    /// <param name="source">Source to copy from.</param>
    ///
    ///
    public void Copy(SPCControlPlotObjectData source)
    {
        // A null source leaves this object unchanged.
        if (source != null)
        {
            base.Copy(source);
            // Each attribute set is cloned, so the two objects hold separate attribute instances.
            defaultSamplePlotLineAttrib = (ChartAttribute)source.defaultSamplePlotLineAttrib.Clone();
            defaultMeasuredPlotLineAttrib = (ChartAttribute)source.defaultMeasuredPlotLineAttrib.Clone();
            defaultLCLPlotLineAttrib = (ChartAttribute)source.defaultLCLPlotLineAttrib.Clone();
            defaultTargetPlotLineAttrib = (ChartAttribute)source.defaultTargetPlotLineAttrib.Clone();
            defaultUCLPlotLineAttrib = (ChartAttribute)source.defaultUCLPlotLineAttrib.Clone();
            plotLineAttrib = (ChartAttribute)source.plotLineAttrib.Clone();
            labelAttrib = (ChartAttribute)source.labelAttrib.Clone();
            plotSymbolAttrib = (ChartAttribute)source.plotSymbolAttrib.Clone();
            defaultLowSpecLimitPlotLineAttrib = (ChartAttribute)source.defaultLowSpecLimitPlotLineAttrib.Clone();
            defaultHighSpecLimitPlotLineAttrib = (ChartAttribute)source.defaultHighSpecLimitPlotLineAttrib.Clone();
            // The limit record and the parent chart objects are shared, not cloned. lineLabelObj
            // is not copied and keeps the target's own value.
            controlLimitRecord = source.controlLimitRecord;
            parentChartObjects = source.parentChartObjects;
            controlLimitSigmaLevel = source.controlLimitSigmaLevel;
            labelFont = source.labelFont;
            defaultMeasuredDataPlotSymbol = source.defaultMeasuredDataPlotSymbol;
            defaultSampledDataPlotSymbol = source.defaultSampledDataPlotSymbol;
            plotSymbol = source.plotSymbol;
            defaultPlotSymbolSize = source.defaultPlotSymbolSize;
            plotLineStepMode = source.plotLineStepMode;
            labelDecs = source.labelDecs;
            // The datasets and the plot object are replaced by clones, so the target keeps none of
            // its own plotted data after Copy.
            plotTimeSimpleDataset = (TimeSimpleDataset)source.plotTimeSimpleDataset.Clone();
            plotEventSimpleDataset = (EventSimpleDataset)source.plotEventSimpleDataset.Clone();
            plotSimpleDataset = (SimpleDataset)source.plotSimpleDataset.Clone();
            spcPlotObj = (SimpleVersaPlot)source.spcPlotObj.Clone();
            labelPosition = source.labelPosition;
            spcControlLimitType = source.spcControlLimitType;
            limitMode = source.limitMode;
            labelLimit = source.labelLimit;
            controlLimitLabelNudge = (Point2D)source.controlLimitLabelNudge.Clone();
            // Set last, so the cloned plot and the label take the source's enable state.
            Enable = source.enable;
        }
    }

    /// <summary>
    /// Resets control plotobject to initialized state.
    /// </summary>
    /// 
     public void Reset() 
     {
         // Clear SimpleDataset datasets.
         plotTimeSimpleDataset.ResetBuffer();
         plotEventSimpleDataset.ResetBuffer();
         plotSimpleDataset.ResetBuffer();

         // The record is shared with any object copied from or into this one, so all of them see
         // its reset. It must not be null here.
         controlLimitRecord.Reset();
     }
    /// <summary>
    /// Returns a copy of this object.
    /// </summary>	
    public override object Clone()
    {
        // The parameterless constructor first styles the new object for type 2. Copy then
        // overwrites those fields with this object's values, except lineLabelObj.
        SPCControlPlotObjectData temp = new SPCControlPlotObjectData();
        temp.Copy(this);
        return temp;
    }      

  }

}
