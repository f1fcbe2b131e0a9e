using System;
using System.Windows;
using System.Windows.Media;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// The data table drawn above the charts. Items are added row by row and, within a row, column
    /// by column: each item is a chart label made from the template of its kind, placed at
    /// (CurrentColumnPosition, CurrentRowPosition) in normalized view units (0..1 across, 0..1
    /// down) and added to the chart. Adding an item moves the column position on by the spacing
    /// of its kind; IncrementRow moves down one row and back to StartColumnPosition.
    /// </summary>
    public class SPCGeneralizedTableDisplay
    {
        /// <summary>
        /// Position type of the table items: normalized view units, the type ColumnAlarmToolTip
        /// converts the table columns from.
        /// </summary>
        private const int NORMALIZED_POSITION = 3;

        /// <summary>
        /// Horizontal justification of the labels: 0 left, 1 centre. The row header strings start
        /// at their column position, the values are centred on the data point of their column.
        /// </summary>
        private const int JUSTIFY_LEFT = 0;
        private const int JUSTIFY_CENTER = 1;

        internal static ChartFont defaultTableFont = new ChartFont(SPCChartBase.defaultChartFontString, 10, FontStyles.Normal);

        internal SPCChartBase chartView;
        internal PhysicalCoordinates defaultCoordinates;

        internal StringLabel stringItemTemplate;
        internal NumericLabel sampleItemTemplate;
        internal NumericLabel calculatedItemTemplate;
        internal NumericLabel processCapabilityItemTemplate;
        internal TimeLabel timeItemTemplate;
        internal NotesLabel notesItemTemplate;

        /// <summary>
        /// Height of one table row, in normalized view units.
        /// </summary>
        internal double textRowSpacing = 0.025;
        private double textColumnSpacing = 0.15;
        private double numericColumnSpacing = 0.065;
        private double timeColumnSpacing = 0.065;
        private double startColumnPosition = 0.01;
        private double startRowPosition;
        private double currentColumnPosition;
        private double currentRowPosition;

        private int tableBackgroundMode;
        private Color backgroundColor1 = Colors.White;
        private Color backgroundColor2 = Colors.LightGray;
        private int backgroundLineWidth = 1;

        // Table background of the current row (IncrementRow), the number of background rows so
        // far and the column number of the next item in the row; the striped modes use them.
        private bool rowBackground;
        private int backgroundRowCount;
        private int columnCount;

        /// <summary>
        /// A table that is not attached to a chart yet. It only supplies the default settings;
        /// items can be added once a table is made for a chart.
        /// </summary>
        public SPCGeneralizedTableDisplay()
            : this(null)
        {
        }

        /// <summary>
        /// A table whose items are added to the given chart.
        /// </summary>
        public SPCGeneralizedTableDisplay(SPCChartBase component)
        {
            chartView = component;
            defaultCoordinates = new CartesianCoordinates();
            defaultCoordinates.SetGraphBorderDiagonal(0.0, 0.0, 1.0, 1.0);

            stringItemTemplate = new StringLabel(defaultCoordinates, defaultTableFont, "", 0.0, 0.0, NORMALIZED_POSITION,
                JUSTIFY_LEFT, JUSTIFY_CENTER, 0.0);
            sampleItemTemplate = MakeNumericTemplate(2);
            calculatedItemTemplate = MakeNumericTemplate(2);
            processCapabilityItemTemplate = MakeNumericTemplate(3);
            timeItemTemplate = new TimeLabel();
            InitTemplate(timeItemTemplate);
            notesItemTemplate = new NotesLabel();
            InitTemplate(notesItemTemplate);
            InitDefaults();
        }

        private NumericLabel MakeNumericTemplate(int decimalpos)
        {
            NumericLabel template = new NumericLabel();
            InitTemplate(template);
            template.DecimalPos = decimalpos;
            return template;
        }

        private void InitTemplate(ChartLabel template)
        {
            template.SetChartObjScale(defaultCoordinates);
            template.TextFont = defaultTableFont;
            template.XJust = JUSTIFY_CENTER;
            template.YJust = JUSTIFY_CENTER;
        }

        /// <summary>
        /// Starts the table again at its first row and column. The templates, spacings and
        /// background settings are kept.
        /// </summary>
        public void InitDefaults()
        {
            currentRowPosition = startRowPosition;
            currentColumnPosition = startColumnPosition;
            rowBackground = false;
            backgroundRowCount = 0;
            columnCount = 0;
        }

        /// <summary>
        /// Moves down one row and back to StartColumnPosition. A rowbackground of 1 gives the
        /// items of the new row the table background (the data rows); 0 leaves them plain (the
        /// header strings, the alarm status and the notes rows).
        /// </summary>
        public void IncrementRow(int rowbackground)
        {
            currentRowPosition += textRowSpacing;
            currentColumnPosition = startColumnPosition;
            columnCount = 0;
            rowBackground = rowbackground != 0;
            if (rowBackground)
            {
                backgroundRowCount++;
            }
        }

        /// <summary>
        /// Adds a string item one text column wide.
        /// </summary>
        public StringLabel AddStringItem(string text)
        {
            return AddStringItem(text, textColumnSpacing);
        }

        /// <summary>
        /// Adds a string item that takes columnspacing of the row.
        /// </summary>
        public StringLabel AddStringItem(string text, double columnspacing)
        {
            StringLabel item = (StringLabel)stringItemTemplate.Clone();
            item.TextString = text;
            AddItem(item, columnspacing);
            return item;
        }

        /// <summary>
        /// Adds a sampled value with rounddigits decimals; a negative rounddigits keeps the
        /// decimals of the template.
        /// </summary>
        public ChartLabel AddNumericItem(double value, int rounddigits)
        {
            return AddNumber(sampleItemTemplate, value, rounddigits);
        }

        /// <summary>
        /// Adds a calculated value with rounddigits decimals; a negative rounddigits keeps the
        /// decimals of the template.
        /// </summary>
        public ChartLabel AddCalculatedItem(double value, int rounddigits)
        {
            return AddNumber(calculatedItemTemplate, value, rounddigits);
        }

        /// <summary>
        /// Adds a whole-number calculated value, such as the number of samples of a subgroup.
        /// </summary>
        public ChartLabel AddCalculatedItem(int value)
        {
            return AddNumber(calculatedItemTemplate, value, 0);
        }

        /// <summary>
        /// Adds a process capability value with rounddigits decimals; a negative rounddigits keeps
        /// the decimals of the template.
        /// </summary>
        public ChartLabel AddProcessCapabilityItem(double value, int rounddigits)
        {
            return AddNumber(processCapabilityItemTemplate, value, rounddigits);
        }

        private NumericLabel AddNumber(NumericLabel template, double value, int rounddigits)
        {
            NumericLabel item = (NumericLabel)template.Clone();
            item.NumericValue = value;
            if (rounddigits >= 0)
            {
                item.DecimalPos = rounddigits;
            }
            AddItem(item, numericColumnSpacing);
            return item;
        }

        /// <summary>
        /// Adds a time value, written in the time format of TimeItemTemplate.
        /// </summary>
        public ChartLabel AddTimeItem(ChartCalendar time)
        {
            TimeLabel item = (TimeLabel)timeItemTemplate.Clone();
            item.TimeValue = time;
            AddItem(item, timeColumnSpacing);
            return item;
        }

        /// <summary>
        /// Adds a notes item that shows shortstring and keeps longstring for its tooltip. The item
        /// takes columnspacing of the row and has the horizontal justification xjust (0 left, 1
        /// centre).
        /// </summary>
        public NotesLabel AddNotesItem(string shortstring, string longstring, double columnspacing, int xjust)
        {
            NotesLabel item = (NotesLabel)notesItemTemplate.Clone();
            item.ShortString = shortstring;
            item.LongString = longstring;
            item.XJust = xjust;
            AddItem(item, columnspacing);
            return item;
        }

        /// <summary>
        /// Places the item at the current column, vertically centred in the current row, gives it
        /// the table background, adds it to the chart and moves on to the next column.
        /// </summary>
        private void AddItem(ChartLabel item, double columnspacing)
        {
            item.SetLocation(currentColumnPosition, currentRowPosition - textRowSpacing / 2, NORMALIZED_POSITION);
            SetItemBackground(item);
            chartView.AddChartObject(item);
            currentColumnPosition += columnspacing;
            columnCount++;
        }

        /// <summary>
        /// Fills the item's background by TableBackgroundMode, on the data rows only: 1 fills
        /// every item with BackgroundColor1, 2 alternates BackgroundColor1 and BackgroundColor2
        /// from row to row, 4 from column to column, and TABLE_BACKGROUND_BOXES_ONLY (3) fills the
        /// value boxes with BackgroundColor1 and draws their border in BackgroundColor2,
        /// BackgroundLineWidth wide, leaving the row header plain. 0 draws no background.
        /// </summary>
        private void SetItemBackground(ChartLabel item)
        {
            bool fill = rowBackground;
            Color fillcolor = backgroundColor1;
            switch (tableBackgroundMode)
            {
                case 1:
                    break;
                case 2:
                    // The first background row takes BackgroundColor1.
                    if (backgroundRowCount % 2 == 0)
                    {
                        fillcolor = backgroundColor2;
                    }
                    break;
                case (int)SPCChartLibrary.SPC_BG_FILL_MODE.TABLE_BACKGROUND_BOXES_ONLY:
                    // Column 0 is the row header string.
                    fill = fill && columnCount > 0;
                    if (fill)
                    {
                        item.TextBoxMode = true;
                        item.TextBoxColor = backgroundColor2;
                        item.TextBoxLineWidth = backgroundLineWidth;
                    }
                    break;
                case 4:
                    if (columnCount % 2 == 1)
                    {
                        fillcolor = backgroundColor2;
                    }
                    break;
                default:
                    fill = false;
                    break;
            }
            item.TextBgMode = fill;
            if (fill)
            {
                item.TextBgColor = fillcolor;
            }
        }

        /// <summary>
        /// The normalized coordinate system the table items are placed in.
        /// </summary>
        public PhysicalCoordinates DefaultCoordinates
        {
            get { return defaultCoordinates; }
            set { defaultCoordinates = value; }
        }

        /// <summary>
        /// The font of the table items, shared by all tables; the toggle buttons take their font
        /// from it too.
        /// </summary>
        public static ChartFont DefaultTableFont
        {
            get { return defaultTableFont; }
            set { defaultTableFont = value; }
        }

        /// <summary>
        /// The template of the sampled value items.
        /// </summary>
        public NumericLabel SampleItemTemplate
        {
            get { return sampleItemTemplate; }
            set { sampleItemTemplate = value; }
        }

        /// <summary>
        /// The template of the calculated value items.
        /// </summary>
        public NumericLabel CalculatedItemTemplate
        {
            get { return calculatedItemTemplate; }
            set { calculatedItemTemplate = value; }
        }

        /// <summary>
        /// The template of the time items; its TimeFormat sets how the times are written.
        /// </summary>
        public TimeLabel TimeItemTemplate
        {
            get { return timeItemTemplate; }
            set { timeItemTemplate = value; }
        }

        /// <summary>
        /// Width of a text column (the row header strings), in normalized view units.
        /// </summary>
        public double TextColumnSpacing
        {
            get { return textColumnSpacing; }
            set { textColumnSpacing = value; }
        }

        /// <summary>
        /// Distance between the columns of the numeric items, in normalized view units.
        /// </summary>
        public double NumericColumnSpacing
        {
            get { return numericColumnSpacing; }
            set { numericColumnSpacing = value; }
        }

        /// <summary>
        /// Distance between the columns of the time items, in normalized view units.
        /// </summary>
        public double TimeColumnSpacing
        {
            get { return timeColumnSpacing; }
            set { timeColumnSpacing = value; }
        }

        /// <summary>
        /// The column position each row starts at.
        /// </summary>
        public double StartColumnPosition
        {
            get { return startColumnPosition; }
            set { startColumnPosition = value; }
        }

        /// <summary>
        /// The top of the table; InitDefaults goes back to it.
        /// </summary>
        public double StartRowPosition
        {
            get { return startRowPosition; }
            set { startRowPosition = value; }
        }

        /// <summary>
        /// The column position of the next item.
        /// </summary>
        public double CurrentColumnPosition
        {
            get { return currentColumnPosition; }
            set { currentColumnPosition = value; }
        }

        /// <summary>
        /// The bottom of the current row; after the last row it is the bottom of the table.
        /// </summary>
        public double CurrentRowPosition
        {
            get { return currentRowPosition; }
            set { currentRowPosition = value; }
        }

        /// <summary>
        /// The table background: 0 none, 1 BackgroundColor1, 2 rows alternating BackgroundColor1
        /// and BackgroundColor2, 3 (TABLE_BACKGROUND_BOXES_ONLY) value boxes only, 4 columns
        /// alternating BackgroundColor1 and BackgroundColor2.
        /// </summary>
        public int TableBackgroundMode
        {
            get { return tableBackgroundMode; }
            set { tableBackgroundMode = value; }
        }

        /// <summary>
        /// The first background color of the table.
        /// </summary>
        public Color BackgroundColor1
        {
            get { return backgroundColor1; }
            set { backgroundColor1 = value; }
        }

        /// <summary>
        /// The second background color of the table.
        /// </summary>
        public Color BackgroundColor2
        {
            get { return backgroundColor2; }
            set { backgroundColor2 = value; }
        }

        /// <summary>
        /// Line width of the box borders in TABLE_BACKGROUND_BOXES_ONLY mode.
        /// </summary>
        public int BackgroundLineWidth
        {
            get { return backgroundLineWidth; }
            set { backgroundLineWidth = value; }
        }
    }
}
