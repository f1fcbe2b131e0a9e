namespace com.ixnerel.spcchartwpf6
{
    using System;
    using System.Windows.Media;
    using System.Runtime.CompilerServices;
    using com.ixnerel.chart2dwpf6;

    public class SPCControlLimitRecord : ChartObj
    {
        // limit types
        public const int SPC_NOTA_LIMIT = 0;
        /// <summary>
        /// Values of controlLimitType. SimpleLimitTest acts only on SPC_LOWERTHAN_LIMIT and
        /// SPC_GREATERTHAN_LIMIT and returns false for the others; the remaining values are
        /// assigned by AssignLimitPropertiesBasedOnTemplate to label trending, stratification,
        /// oscillation and beyond-limit records, whose alarms come from the N-of-M evaluators
        /// rather than from the simple test.
        /// </summary>
        public const int SPC_LOWERTHAN_LIMIT = 1;
        public const int SPC_GREATERTHAN_LIMIT = 2;
        public const int SPC_SPECIAL_LIMIT = 3;
        public const int SPC_BEYOND_LIMIT = 4;
        public const int SPC_TRENDING_LIMIT = 5;
        public const int SPC_STRATIFICATION_LIMIT = 6;
        public const int SPC_OSCILLATION_LIMIT = 7;

        // shewart rules
        public const int SPC_DEFAULT_CONTROL_RULE = SPC_WE_1;		// default rule
        /// <summary>
        /// Rule numbers. They index weNumberValuesInCalculationConstants and
        /// weNumberValuesForRuleViolationConstants and appear in column 0 of the rule tables, where
        /// rows 9 and up use plain integers. ComplexRuleTest sends any alarmRule above SPC_WE_2 to
        /// the N-of-M path. SPC_DEFAULT_CONTROL_RULE equals SPC_WE_1, so a record that never calls
        /// SetRuleParameters holds rule 1.
        /// </summary>
        public const int SPC_WE_0 = 0;				// custom rule
        public const int SPC_WE_1 = 1;				// Point beyond the control limit
        public const int SPC_WE_2 = 2;				// 2 of 3 points  >2sigma
        public const int SPC_WE_3 = 3;				// 4 of 5 points  >1sigma
        public const int SPC_WE_4 = 4;				// 8 of 8 points on 1 side of center
        public const int SPC_WE_5 = 5;				// 8 of 8 points trending
        public const int SPC_WE_6 = 6;				// 15 of 15 points within 1 sigma
        public const int SPC_WE_7 = 7;				// 14 of 14 alternating points
        public const int SPC_WE_8 = 8;				// 8 of 8 points within one limit but outside one sigma
        public const int SPC_CUSTOM_CONTROL_RULE = 32768;	// custom rule  0x8000
        
        // control rule sets
        public const int BASIC_RULES = 0;
        /// <summary>
        /// Rule set selectors for GetControlRuleArray; SetRuleParameters passes them through
        /// ChartSupport.ClampInt with BASIC_RULES and WESTGARD_RULES as bounds.
        /// BuildViolationString adds the set number to SPCChartStrings.SPCStringEnum.basicRules to
        /// pick the set's name, so these values and the order of those name entries move together.
        /// </summary>
        public const int WECO_RULES = 1;
        public const int WECOANDSUPP_RULES = 2;
        public const int NELSON_RULES = 3;
        public const int AIAG_RULES = 4;
        public const int JURAN_RULES = 5;
        public const int HUGHES_RULES = 6;
        public const int GITLOW_RULES = 7;
        public const int DUNCAN_RULES = 8;
        public const int WESTGARD_RULES = 9;
        // spc rule templates
        public const int SPC_RULE_TEMPLATE0 = 0; 
        /// <summary>
        /// Rule templates select the evaluator in ProcessSPCRuleTemplate and the limit type, status
        /// text and color in AssignLimitPropertiesBasedOnTemplate. Templates 0, 12 and 13 never
        /// raise an alarm through ProcessSPCRuleTemplate, although 12 and 13 still receive high and
        /// low limit properties.
        /// </summary>
        public const int SPC_RULE_TEMPLATE1 = 1; 
        public const int SPC_RULE_TEMPLATE2 = 2; 
        public const int SPC_RULE_TEMPLATE3 = 3; 
        public const int SPC_RULE_TEMPLATE4 = 4; 
        public const int SPC_RULE_TEMPLATE5 = 5; 
        public const int SPC_RULE_TEMPLATE6 = 6; 
        public const int SPC_RULE_TEMPLATE7 = 7; 
        public const int SPC_RULE_TEMPLATE8 = 8; 
        public const int SPC_RULE_TEMPLATE9 = 9; 
        public const int SPC_RULE_TEMPLATE10 = 10; 
        public const int SPC_RULE_TEMPLATE11 = 11; 
        public const int SPC_RULE_TEMPLATE12 = 12; 
        public const int SPC_RULE_TEMPLATE13 = 13; 

        /// <summary>
        /// Side used by SimpleLimitTest on the simple path and by ProcessNofMXSigma. Constructors
        /// that call SetRuleParameters after assigning it have it replaced by the type of the
        /// chosen row's template.
        /// </summary>
        internal int controlLimitType = SPC_GREATERTHAN_LIMIT;
        /// <summary>
        /// Per-sample limit history. The evaluators read it through GetControlLimitValue at the
        /// same index as the calculated value they test, so a limit that changed over time is
        /// applied to each past sample as it was at that sample.
        /// </summary>
        internal DoubleArray controlLimitValues = new DoubleArray();
        /// <summary>
        /// Signed sigma multiple of this limit, for example -3 for the low limit row.
        /// BuildMessageString and the violation strings print it truncated to int, and the
        /// stratification and alternating code multiply it by limitSigma2 for a starting width.
        /// </summary>
        internal double limitSigmaNum;				// limit sigma as a double
        internal double limitSigma;
        /// <summary>
        /// Multiplied by limitSigmaNum to give a starting band width in ProcessNofMWithinXSigma and
        /// ProcessNofMAlternating; that width is replaced by one derived from the limit history as
        /// soon as a valid sample is read.
        /// </summary>
        internal double limitSigma2;				// second sigma, when bounding lines are a different number of sigma
        /// <summary>
        /// Current limit. It is what GetControlLimitValue returns for indices outside the history,
        /// it is set by the history-append methods and by Delete, and it is compared directly by
        /// SimpleLimitTest on the simple path and by the centerline branch of
        /// ProcessNofMAlternating.
        /// </summary>
        internal double controlLimitValue;
        /// <summary>
        /// Dead band for leaving an alarm. Example with a low limit of 10, hysteresis 2 and
        /// inclusive comparison: 10 raises the alarm, 11 keeps it, and only a value above 12 clears
        /// it. Zero makes entering and leaving use the same threshold.
        /// </summary>
        internal double hysteresisValue;
        internal bool alarmEnable = true;
        /// <summary>
        /// State from the last indexed CheckAlarm or FinalizeAlarmState. SimpleLimitTest reads it
        /// to choose between the entering and leaving thresholds, so it also shapes the N-of-M
        /// counts taken over past samples.
        /// </summary>
        internal bool alarmState = false;
        /// <summary>
        /// State before the last indexed CheckAlarm; comparing it with alarmState shows whether
        /// that call changed the state. Copy does not transfer it.
        /// </summary>
        internal bool prevAlarmState = false;
        internal bool alarmDisplay = true;
        internal Color symbolColor = Colors.Green;
        internal Color textColor = Colors.Black;
        internal string controlLimitText = "";
        internal string alarmMessage = "";
        /// <summary>
        /// M, the window of most recent samples a rule looks at. Together with N it is set from
        /// table columns 3 and 2 by SetRuleParameters, or directly by SetCustomRuleParameters.
        /// </summary>
        internal int numberValuesInCalculation = 1;
        /// <summary>
        /// N, how many samples in the window must meet the rule's condition. When N equals M,
        /// EvalEnteringPoint lets an evaluator stop at the first sample that fails.
        /// </summary>
        internal int numberValuesForRuleViolation = 1;
        /// <summary>
        /// Rule number as last set by SetRuleParameters; ComplexRuleTest treats values above
        /// SPC_WE_2 as N-of-M rules whatever the template.
        /// </summary>
        internal int alarmRule = SPC_DEFAULT_CONTROL_RULE;
        /// <summary>
        /// True lets a value equal to the limit raise the alarm and a value equal to the limit plus
        /// hysteresis keep it; false needs a value strictly beyond the limit to raise it and lets
        /// the equal value clear it.
        /// </summary>
        internal bool comparisonOperator = true;
        internal SPCControlChartData spcDataVar = null;
        internal SPCChartObjects spcChartObject = null;
        internal SPCControlPlotObjectData spcPlotObjectData = null;
        /// <summary>
        /// Position of this record among its owner's limits; this class only stores and copies it.
        /// </summary>
        internal int spcControlLimitIndex;
        /// <summary>
        /// Template driving ProcessSPCRuleTemplate; it starts as the high-limit template and is
        /// overwritten from table column 1 by SetRuleParameters.
        /// </summary>
        internal int spcRuleTemplate = SPC_RULE_TEMPLATE2;
        internal double xSigma = 3;
        /// <summary>
        /// Status text for alarm rows, assigned per template by
        /// AssignLimitPropertiesBasedOnTemplate; template 3 leaves it unchanged.
        /// </summary>
        internal string alarmStatusRowString = "";
        // control rule number of control rule set used to set this control, individual rule number
        internal int calculatedValueIndex;
        /// <summary>
        /// Source of the calculated values and their validity flags. The N-of-M evaluators read it
        /// without a null check, so a record that reaches them needs it set; CheckAlarm() returns
        /// false when it is null.
        /// </summary>
        internal SPCCalculatedValueRecord calculatedValueSrc = null;
        /// <summary>
        /// Row index into the current rule set's table; BuildViolationString prints it as the rule
        /// number.
        /// </summary>
        internal int controlRuleNum = SPC_DEFAULT_CONTROL_RULE;
        internal int controlRuleSet = BASIC_RULES;
        // the central line value of the plot, used for two sided control calculations to figure out mirrored control limit
        internal double centerlineValue = 0;
        // tells if control limit is based on a sigma value
        internal bool sigmaBasedLimit = true;
        // stores alternative way to calculate the number of control rule violations
        internal bool altNofMRule = defaultAltNofMRule;
        // mirrored control limit for 2-sided control rules 
        internal SPCControlLimitRecord mirroredControlLimit = null;
        // stores indeces of points where new centerlines are set, used to calculate the number of control rule violations
        internal IntArray recenterList = new IntArray();

        /// <summary>
        /// N-of-M pairs for SetRuleParameters(int), indexed by SPC_WE_ rule number: rule 3 gives a
        /// window of 5 with 4 needed. SetWERuleConstants rewrites them, and because they are static
        /// every later call sees the change.
        /// </summary>
        internal static int[] weNumberValuesInCalculationConstants = new int[] {1, 1, 3, 5, 8, 8, 15, 14, 8 };
        internal static int[] weNumberValuesForRuleViolationConstants = new int[] {1, 1, 2, 4, 8, 8, 15, 14, 8 };

        /// <summary>
        /// Rule tables, one row per rule: rule number, template, samples needed for a violation
        /// (N), window size (M) and sigma multiple. Example: the row {SPC_WE_3, SPC_RULE_TEMPLATE1,
        /// 2, 3, -2} makes a low-side rule that fires when 2 of the last 3 samples pass a limit at
        /// -2 sigma. A negative sigma marks the low side, and BuildMessageString prints it as a
        /// lower limit.
        /// </summary>
        internal static int[,] basicSPCRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0}, 	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1, -3}, 	// Low limit
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1, 3}, 	// High limit
                                     };
        /// <summary>
        /// Rows 9 to 12 use plain rule numbers because the SPC_WE_ constants stop at 8. This table
        /// and wecowSupRuleCalculationConstants hold the same rows but are separate arrays, so
        /// SetRuleConstants or SetWERuleConstants on one leaves the other unchanged.
        /// </summary>
        internal static int[,] wecoRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0}, 	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1, -3}, 	// Low limit
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1, 3}, 	// High limit
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,  2,  3, -2}, 	// 2 of 3 > 2 sigma (low)
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,  2,  3, 2}, 	// 2 of 3 >2 sigma (high)
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE1,	4,	5, -1}, 	// 4 of 5>1 sigma (low)
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE2,	4,	5, 1}, 	// 4 of 5>1 sigma (high)
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE1,	8,	8, 0}, 	// 8 of 8 below center
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE2,	8,	8, 0},	// 8 of 8 above center
                                 {9,	SPC_RULE_TEMPLATE7,	6,	6, 0},	// 6 of 6 trending
                                 {10,	SPC_RULE_TEMPLATE8,	15,	15, 1},	// 15 of 15 within one sigma
                                 {11,	SPC_RULE_TEMPLATE11, 14,	14, 0},	// 14 of 14 alternating
                                 {12,	SPC_RULE_TEMPLATE4,	8,	8, 1},	// 8 of 8 outside one sigma
                                     };
        /// <summary>
        /// Rules 10 and 12 of this set make HasPhantomControlLimit return true by rule number, in
        /// addition to matching through their templates 8 and 4.
        /// </summary>
        internal static int[,] wecowSupRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0}, 	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1, -3}, 	// Low limit
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1, 3}, 	// High limit
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,  2,  3, -2}, 	// 2 of 3 > 2 sigma (low)
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,  2,  3, 2}, 	// 2 of 3 >2 sigma (high)
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE1,	4,	5, -1}, 	// 4 of 5>1 sigma (low)
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE2,	4,	5, 1}, 	// 4 of 5>1 sigma (high)
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE1,	8,	8, 0}, 	// 8 of 8 below center
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE2,	8,	8, 0},	// 8 of 8 above center
                                 {9,	SPC_RULE_TEMPLATE7,	6,	6, 0},	// 6 of 6 trending
                                 {10,	SPC_RULE_TEMPLATE8,	15,	15, 1},	// 15 of 15 within one sigma
                                 {11,	SPC_RULE_TEMPLATE11, 14,	14, 0},	// 14 of 14 alternating
                                 {12,	SPC_RULE_TEMPLATE4,	8,	8, 1}	// 8 of 8 outside one sigma
                                     };
         /// <summary>
         /// Same rows as wecoRuleCalculationConstants except rules 7 and 8, which need 9 of 9
         /// samples on one side of the centerline.
         /// </summary>
         internal static int[,] nelsonRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0},	//	centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1,  -3},	//	LSL
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1,  3},	//	USL
                                 {SPC_WE_3, SPC_RULE_TEMPLATE1,	2,	3,	-2},	//	2 of 3>2Sigma low
                                 {SPC_WE_4, SPC_RULE_TEMPLATE2,	2,	3,	2},	//	2 of 3 >2Sigma 
                                 {SPC_WE_5, SPC_RULE_TEMPLATE1,	4,	5,	-1},	//	4 of 5>1Sigma low
                                 {SPC_WE_6, SPC_RULE_TEMPLATE2,	4,	5,	1}, 	//	4 of 5>1Sigma
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE1,	9,	9, 0},	// 	9 of 9 below center
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE2,	9,	9, 0},	// 	9 of 9 above center
                                 {9,	SPC_RULE_TEMPLATE7,	6,	6, 0},	// 	6 of 6 trending
                                 {10,	SPC_RULE_TEMPLATE8,	15,	15, 1},	// 	15 of 15 within one sigma
                                 {11,	SPC_RULE_TEMPLATE11, 14,	14, 0},	// 	14 of 14 alternating
                                 {12,	SPC_RULE_TEMPLATE4,	8,	8, 1}	// 	8 of 8 outside one sigma
                                     };
                                     	
        /// <summary>
        /// Only seven rows, so SetRuleParameters passes the rule number to ClampInt with 6 as the
        /// upper bound for this set; rules 5 and 6 use the direction-specific trend templates.
        /// </summary>
        internal static int[,] aiagRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0}, 	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1, -3}, 	// Low limit
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1, 3}, 	// High limit
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,	7,	7, 0}, 	// 7 consecutive points below center
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,	7,	7, 0},	// 7 consecutive points above center
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE5,	7,	7, 0},	// 7 consecutive points trending down
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE6,	7,	7, 0}	// 7 consecutive points trending up
                                     };
        /// <summary>
        /// Trend rules 7 and 8 use the directional trend templates; rule 11 uses template 4, which
        /// HasPhantomControlLimit also matches by rule number for this set.
        /// </summary>
        internal static int[,] juranRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0},	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1,  -3}, 	//	LSL
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1,  3}, 	//	USL
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,	2,	3,	-2},	//	2 of 3>2Sigma low
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,	2,	3,	2},	//	2 of 3 >2Sigma 
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE1,	4,	5,	-1},	//	4 of 5>1Sigma low
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE2,	4,	5,	1}, 	//	4 of 5>1Sigma
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE5,	6,	6, 0}, 	//	6 of 6 trending down
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE6,	6,	6,	0},	// 	6 of 6 trending up
                                 {9,	SPC_RULE_TEMPLATE1,	9,	9, 0},	// 	9 of 9 below center
                                 {10,	SPC_RULE_TEMPLATE2,	9,	9, 0},	// 	9 of 9 above center
                                 {11,	SPC_RULE_TEMPLATE4,	8,	8, 1}	// 	8 of 8 outside one sigma
                                     };

        /// <summary>
        /// Rows 13 to 16 need fewer samples than the window holds, for example 10 of 11 with sigma
        /// 0, so EvalEnteringPoint does not stop early for them unless ControlRuleEnteringPointTest
        /// is set.
        /// </summary>
        internal static int[,] hughesRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0},	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1,  -3}, 	//	LSL
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1,  3}, 	//	USL
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,	2,	3,	-2},	//	2 of 3>2Sigma low
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,	2,	3,	2},	//	2 of 3 >2Sigma 
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE1,	3,	7, -2},	//	3 of 7>2Sigma low
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE2,	3,	7, 2}, 	//	3 of 7>2Sigma
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE1,	4,	10, -2}, 	//	4 of 10>2Sigma low
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE2,	4,	10, 2}, 	// 	4 of 10>2Sigma
                                 {9,	SPC_RULE_TEMPLATE1,	4,	5, -1}, 	// 	4 of 5>1Sigma low
                                 {10,	SPC_RULE_TEMPLATE2,	4,	5, 1}, 	// 	4 of 5>1Sigma
                                 {11,	SPC_RULE_TEMPLATE5, 7,	7, 0}, 	// 	7 of 7 trending down
                                 {12,	SPC_RULE_TEMPLATE6, 7,	7, 0},	// 	7 of 7 trending up
                                 {13,	SPC_RULE_TEMPLATE1,	10,	11, 0},	// 	10 of 11 below center
                                 {14,	SPC_RULE_TEMPLATE2,	10,	11, 0},	// 	10 of 11 above center
                                 {15,	SPC_RULE_TEMPLATE1,	12,	14, 0},	// 	12 of 14 below center
                                 {16,	SPC_RULE_TEMPLATE2,	12,	14, 0}	// 	12 of 14 above center
                                     };
        /// <summary>
        /// Trend rules 7 and 8 need 8 of 8 steps in one direction, and rules 9 and 10 need 8 of 8
        /// samples on one side of the centerline.
        /// </summary>
        internal static int[,] gitlowRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0},	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1,  -3}, 	//	LSL
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1,  3}, 	//	USL
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,	2,	3,	-2},	//	2 of 3>2Sigma low
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,	2,	3,	2},	//	2 of 3 >2Sigma 
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE1,	4,	5,	-1},	//	4 of 5>1Sigma low
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE2,	4,	5,	1}, 	//	4 of 5>1Sigma
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE5,	8,	8, 0}, 	//	8 of 8 trending down
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE6,	8,	8,	0},	// 	8 of 8 trending up
                                 {9,	SPC_RULE_TEMPLATE1,	8,	8, 0},	// 	8 of 8 below center
                                 {10,	SPC_RULE_TEMPLATE2,	8,	8, 0}	// 	8 of 8 above center
                                     };
        /// <summary>
        /// Nine rows; the last two are 7-of-7 trend rules using templates 5 and 6.
        /// </summary>
        internal static int[,] duncanRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0},	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1,  -3}, 	//	LSL
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1,  3}, 	//	USL
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,	2,	3,	-2},	//	2 of 3>2Sigma low
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,	2,	3,	2},	//	2 of 3 >2Sigma 
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE1,	4,	5,	-1},	//	4 of 5>1Sigma low
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE2,	4,	5,	1}, 	//	4 of 5>1Sigma
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE5,	7,	7, 0}, 	//	7 of 7 trending down
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE6,	7,	7,	0}	// 	7 of 7 trending up
                                     };
        /// <summary>
        /// Rule 9 is the only row with template 10 and N = M = 1, which ProcessNofMAlternating
        /// hands to ProcessRange4AsSpecialCase. Rules 11 and 12 are single-sample tests at 2 sigma
        /// that ComplexRuleTest still routes to the N-of-M path because their rule numbers exceed
        /// SPC_WE_2.
        /// </summary>
        internal static int[,] westgardRuleCalculationConstants = new int[,]
                                     {
                                 {SPC_WE_0, SPC_RULE_TEMPLATE0,  0,  0,  0}, 	// centerline
                                 {SPC_WE_1, SPC_RULE_TEMPLATE1,  1,  1, -3}, 	// Low limit
                                 {SPC_WE_2, SPC_RULE_TEMPLATE2,  1,  1, 3}, 	// High limit
                                 {SPC_WE_3,	SPC_RULE_TEMPLATE1,  2,  2, -2}, 	// 2 of 2 > 2 sigma (low)
                                 {SPC_WE_4,	SPC_RULE_TEMPLATE2,  2,  2, 2}, 	// 2 of 2 >2 sigma (high)
                                 {SPC_WE_5,	SPC_RULE_TEMPLATE1,	4,	4, -1}, 	// 4 of 4>1 sigma (low)
                                 {SPC_WE_6,	SPC_RULE_TEMPLATE2,	4,	4, 1}, 	// 4 of 4>1 sigma (high)
                                 {SPC_WE_7,	SPC_RULE_TEMPLATE1,	10,	10, 0}, 	// 10 of 10 below center
                                 {SPC_WE_8,	SPC_RULE_TEMPLATE2,	10,	10, 0},	// 10 of 10 above center
                                 {9,	SPC_RULE_TEMPLATE10, 1,	1, 2},	// consecutive points on opposite sides beyond 2 sigma
                                 {10,	SPC_RULE_TEMPLATE7,	7,	7,	0},	// 	7 of 7 trending
                                 {11,	SPC_RULE_TEMPLATE1,	1,	1,	-2},// 	1 of 1 < 2 sigma (low)
                                 {12,	SPC_RULE_TEMPLATE2,	1,	1,	2},	// 	1 of 1 > 2 sigma (high)
                                 {13,	SPC_RULE_TEMPLATE1,	2,	3,	-2},	// 	2 of 3 > 2 sigma (low)
                                 {14,	SPC_RULE_TEMPLATE2,	2,	3,	2},	// 	2 of 3 > 2 sigma (high)
                                 {15,	SPC_RULE_TEMPLATE1,	3,	3,	-1},	// 3 of 3 > 1 sigma (low)
                                 {16,	SPC_RULE_TEMPLATE2,	3,	3,	1},	// 3 of 3 > 1 sigma (high)
                                 {17,	SPC_RULE_TEMPLATE1,	6,	6,	0},	// 6 of 6 below center
                                 {18,	SPC_RULE_TEMPLATE2,	6,	6,	0},	// 6 of 6 above center
                                 {19,	SPC_RULE_TEMPLATE1,	8,	8,	0},	// 8 of 8 below center
                                 {20,	SPC_RULE_TEMPLATE2,	8,	8,	0},	// 8 of 8 above center
                                 {21,	SPC_RULE_TEMPLATE1,	9,	9,	0},	// 9 of 9 below center
                                 {22,	SPC_RULE_TEMPLATE2,	9,	9,	0},	// 9 of 9 above center
                                 {23,	SPC_RULE_TEMPLATE1,	12,	12,	0},	// 12 of 12 below center
                                 {24,	SPC_RULE_TEMPLATE2,	12,	12,	0}	// 12 of 12 above center
                                     };
        // control rule colors for alarms:  alarm when out of specification band
        internal static Color defaultHighSpecLimitColor = Colors.Yellow;
        internal static Color defaultLowSpecLimitColor = Colors.YellowGreen;
        /// <summary>
        /// Default colors read by AssignLimitPropertiesBasedOnTemplate when a rule is applied, so
        /// changing one through its static property affects records configured later, not
        /// symbolColor values already assigned.
        /// </summary>
        internal static Color defaultHighAlarmColor = Colors.Red;
        internal static Color defaultLowAlarmColor = Colors.Blue;
        internal static Color defaultTargetColor = Colors.Green;
        internal static Color defaultTrendingColor = Colors.Tan;
        internal static Color defaultStratificationColor = Colors.Salmon;
        internal static Color defaultAlternatingColor = Colors.Orange;
        /// <summary>
        /// Global switch read by EvalEnteringPoint and ProcessNofMTrending: when true, a rule only
        /// fires if the newest sample itself meets the condition, even for rules where N is less
        /// than M.
        /// </summary>
        internal static bool controlRuleEnteringPointTest = false;
        internal static int defaultOutOfLimitSymbolNumber = 11;
        internal static int defaultOutOfLimitSymbolSize = 10;
        /// <summary>
        /// Read by each record's altNofMRule field initializer, so a change affects only records
        /// created afterwards.
        /// </summary>
        internal static bool defaultAltNofMRule = false;

        // control rule routines
        override public Object Clone()
        {
            // Clone goes through Copy, so the new record shares the data, chart and
            // calculated-value references and starts with an empty limit history and no mirrored
            // limit of its own.
            SPCControlLimitRecord temp = new SPCControlLimitRecord();
            temp.Copy(this);
            return temp;
        }
        override public int ErrorCheck(int nerror)
        {
            // Error 2000 is reported only when no earlier error was passed in and no process
            // variable is attached; either way the result goes through the base check.
            if ((nerror == 0) && (spcDataVar == null))
                nerror = 2000;
            return base.ErrorCheck(nerror);
        }

        #region constructors

        private void InitDefaults()
        {
        }

        public void Copy(SPCControlLimitRecord source)
        {
            if (source != null)
            {
                // Copies the rule, limit and alarm settings. The limit history, prevAlarmState,
                // mirroredControlLimit and calculatedValueIndex keep the target's values, and the
                // four object references are overwritten only when the source's are non-null, so
                // otherwise the target keeps its own attachments.
                base.Copy(source);
                limitSigmaNum = source.limitSigmaNum;
                limitSigma = source.limitSigma;
                limitSigma2 = source.limitSigma2;
                controlLimitType = source.controlLimitType;
                controlLimitValue = source.controlLimitValue;
                hysteresisValue = source.hysteresisValue;
                alarmState = source.alarmState;
                alarmEnable = source.alarmEnable;
                alarmDisplay = source.alarmDisplay;
                symbolColor = source.symbolColor;
                textColor = source.textColor;
                controlLimitText = source.controlLimitText;
                alarmMessage = source.alarmMessage;
                comparisonOperator = source.comparisonOperator;
                spcControlLimitIndex = source.spcControlLimitIndex;

                if (source.spcDataVar != null)
                    spcDataVar = source.spcDataVar;
                if (source.spcChartObject != null)
                    spcChartObject = source.spcChartObject;
                if (source.spcPlotObjectData != null)
                    spcPlotObjectData = source.spcPlotObjectData;
                if (source.calculatedValueSrc != null)
                    calculatedValueSrc = source.calculatedValueSrc;

                spcRuleTemplate = source.spcRuleTemplate;
                xSigma = source.xSigma;
                alarmStatusRowString = source.alarmStatusRowString;
                controlRuleSet = source.controlRuleSet;
                controlRuleNum = source.controlRuleNum;
                centerlineValue = source.centerlineValue;
                sigmaBasedLimit = source.sigmaBasedLimit;
                altNofMRule = source.altNofMRule;
                numberValuesInCalculation = source.numberValuesInCalculation;
                numberValuesForRuleViolation = source.numberValuesForRuleViolation;
                alarmRule = source.alarmRule;
                // recenterList receives the result of the source list's Clone rather than the
                // source reference.
                recenterList = (IntArray)source.recenterList.Clone();
            }
        }
        public void Reset()
        {
            // Clears only the two lists; controlLimitValue, the rule parameters and the alarm
            // state keep their values, so GetControlLimitValue returns the current limit for every
            // index afterwards.
            if (controlLimitValues != null)
                controlLimitValues.Clear();
            if (recenterList != null)
                recenterList.Clear();
        }

        public int Delete()  // remove the last control limit value
        {
            // Example: history {5, 6, 7} gives index 2, the current limit becomes 6, entry 2 is
            // removed and 2 is returned.
            int len = controlLimitValues.Length;
            int index = len - 1;
            // The current limit becomes the second-to-last entry before the last one is removed;
            // a single entry leaves the current limit as it is. The returned index is where the
            // removed entry was.
            if (index > 0) controlLimitValue = controlLimitValues[index - 1];
            controlLimitValues.Delete(index);
            return index;
        }

        // generic, for fixed limits.
        public SPCControlLimitRecord()
        {
            InitDefaults();
        }
        // constructor to initialize line with limit on high side
        public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype)
        {
            // parametertype also serves as the BASIC_RULES row number: 0 is the centerline row, 1
            // the low limit and 2 the high limit, and SetRuleParameters then assigns
            // controlLimitType from that row's template. processvar is dereferenced for its
            // primary calculated value, so it must not be null here.
            InitDefaults();
            spcDataVar = processvar;
            controlLimitType = parametertype;
            SetRuleParameters(BASIC_RULES, parametertype);
            // control limit is based on control limit in control rule
            calculatedValueSrc = (SPCCalculatedValueRecord)processvar.calculatedValues[processvar.primaryCalculatedVariableIndex];
        }
        // constructors for fixed limits
        public SPCControlLimitRecord(int parametertype, double alarmlimitvalue)
        {
            // Builds a limit with no process variable or calculated-value source, so CheckAlarm()
            // returns false for it. For BASIC_RULES rows ComplexRuleTest is false, so
            // CheckAlarm(double) uses SimpleLimitTest and never reaches the absent source.
            InitDefaults();
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            SetRuleParameters(BASIC_RULES, parametertype);
        }
        // generic, fixed limits, assigned to primary process variable
        public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype, double alarmlimitvalue)
        {
            // Same as the two-argument process-variable constructor, with the starting limit value
            // given.
            InitDefaults();
            spcDataVar = processvar;
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            SetRuleParameters(BASIC_RULES, parametertype);
            // control limit is based on control limit in control rule
            calculatedValueSrc = (SPCCalculatedValueRecord)processvar.calculatedValues[processvar.primaryCalculatedVariableIndex];
        }

        // generic, variable limits
        public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype,
                                     double alarmlimitvalue, string normalmessage, string alarmmessage)
        {
            // The normal text and alarm message are set before SetRuleParameters, which does not
            // change either string.
            InitDefaults();
            spcDataVar = processvar;
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            controlLimitText = normalmessage;
            alarmMessage = alarmmessage;
            SetRuleParameters(BASIC_RULES, parametertype);
            // control limit is based on control limit in control rule
            calculatedValueSrc = (SPCCalculatedValueRecord)processvar.calculatedValues[processvar.primaryCalculatedVariableIndex];
        }
        // generic, variable limits, control rule included
        public SPCControlLimitRecord(SPCControlChartData processvar, int controlruleset, int controlrulenum, int parametertype,
                                     double alarmlimitvalue, string normalmessage, string alarmmessage)
        {
            InitDefaults();
            spcDataVar = processvar;
            // controlLimitType is set here, but SetRuleParameters runs afterwards and assigns it
            // from the chosen row's template, since AssignLimitPropertiesBasedOnTemplate sets it
            // for every template value 0 to 13.
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            controlLimitText = normalmessage;
            alarmMessage = alarmmessage;
            SetRuleParameters(controlruleset, controlrulenum);
            // control limit is based on control limit in control rule
            calculatedValueSrc = (SPCCalculatedValueRecord)processvar.calculatedValues[processvar.primaryCalculatedVariableIndex];
        }
        // generic, variable limits, control rule included, assigned to calculated value
        public SPCControlLimitRecord(SPCControlChartData processvar, SPCCalculatedValueRecord clr,
            int controlruleset, int controlrulenum, int parametertype,
            double alarmlimitvalue, string normalmessage, string alarmmessage)
        {
            InitDefaults();
            spcDataVar = processvar;
            calculatedValueSrc = clr;
            // Unlike the constructor above, the rule is applied first, so parametertype remains
            // the final controlLimitType even when it differs from the template's type.
            SetRuleParameters(controlruleset, controlrulenum);
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            controlLimitText = normalmessage;
            alarmMessage = alarmmessage;
        }
        // generic, variable limits, control rule set to BASIC_RULES, assigned to a calculated value
        public SPCControlLimitRecord(SPCControlChartData processvar, SPCCalculatedValueRecord clr,
            int parametertype,
            double alarmlimitvalue, string normalmessage, string alarmmessage)
        {
            // No SetRuleParameters call: the record keeps its field defaults, BASIC_RULES with
            // rule number 1, template 2, N = M = 1, sigma 0, an empty status string and a green
            // symbol.
            InitDefaults();
            spcDataVar = processvar;
            calculatedValueSrc = clr;
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            controlLimitText = normalmessage;
            alarmMessage = alarmmessage;
        }

        // generic, variable limits, control rule set to BASIC_RULES, assigned to a process capability record
        //  used for AIAG graphics
        public SPCControlLimitRecord(SPCControlChartData processvar, SPCProcessCapabilityRecord clr,
            int parametertype,
            double alarmlimitvalue, string normalmessage, string alarmmessage)
        {
            InitDefaults();
            spcDataVar = processvar;
            // Each construction creates a new SPCCalculatedValueRecord around the capability
            // record and uses it as the calculated-value source.
            calculatedValueSrc = new SPCCalculatedValueRecord(clr, "Wrapper for SPCProcessCapabilityRecord");
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            controlLimitText = normalmessage;
            alarmMessage = alarmmessage;
        }

        // generic, variable limits, hysteresis
        public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype,
                                     double alarmlimitvalue, string normalmessage, string alarmmessage, double hysteresisvalue)
        {
            // Same as the variable-limit constructor, adding a dead band for leaving the alarm as
            // described at hysteresisValue.
            InitDefaults();
            spcDataVar = processvar;
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            controlLimitText = normalmessage;
            alarmMessage = alarmmessage;
            hysteresisValue = hysteresisvalue;
            SetRuleParameters(BASIC_RULES, parametertype);
            // control limit is based on control limit in control rule
            calculatedValueSrc = (SPCCalculatedValueRecord)processvar.calculatedValues[processvar.primaryCalculatedVariableIndex];
        }
        // special for histogram sigma positions
        public SPCControlLimitRecord(int parametertype,
                                     double alarmlimitvalue, double sigma)
        {
            InitDefaults();
            controlLimitType = parametertype;
            controlLimitValue = alarmlimitvalue;
            // limitSigma2 keeps the sigma passed in; SetRuleParameters, which runs last, sets
            // limitSigma and limitSigmaNum from the BASIC_RULES row chosen by parametertype.
            limitSigma2 = limitSigmaNum = sigma;
            SetRuleParameters(BASIC_RULES, parametertype);
        }
        #endregion

        #region Alarm Calculation Routines

        /// <summary>
        /// Maps a template to its localized condition word for the violation strings; templates
        /// with the same condition share a word, and a value outside 0 to 13 gives an empty string.
        /// </summary>
        private string getTemplateString(int ruletemplate)
        {
            string largestring = "";
            switch (ruletemplate)
            {
                case SPC_RULE_TEMPLATE0:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.target);
                    break;
                case SPC_RULE_TEMPLATE1:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lessthan);
                    break;
                case SPC_RULE_TEMPLATE2:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.greaterthan);
                    break;
                case SPC_RULE_TEMPLATE3:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.greaterthan);
                    break;
                case SPC_RULE_TEMPLATE4:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.outside);
                    break;
                case SPC_RULE_TEMPLATE5:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.decreasing);
                    break;
                case SPC_RULE_TEMPLATE6:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.increasing);
                    break;
                case SPC_RULE_TEMPLATE7:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trending);
                    break;
                case SPC_RULE_TEMPLATE8:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.within);
                    break;
                case SPC_RULE_TEMPLATE9:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.within);
                    break;
                case SPC_RULE_TEMPLATE10:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.alternating);
                    break;
                case SPC_RULE_TEMPLATE11:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.alternating);
                    break;
                case SPC_RULE_TEMPLATE12:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.greaterthan);
                    break;
                case SPC_RULE_TEMPLATE13:
                    largestring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lessthan);
                    break;
            }
            return largestring;
        }

        public string BuildMessageString()
        {
            string mstr = "";
            // limitSigmaNum is truncated toward zero: 2.7 prints as 2 and -0.5 as 0. A
            // non-centerline limit whose truncated sigma is 0 gets an empty label; a positive
            // value labels an upper limit, a negative one a lower limit with its absolute value,
            // so -3 gives the lcl word, a dash, the short sigma word and 3.
            int sigval = (int)limitSigmaNum;
            if (controlLimitType == SPC_NOTA_LIMIT)
                mstr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.target); //"Target";
            else if (sigval > 0)
                mstr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.ucl) + "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigmaShort) + sigval.ToString();
            else if (sigval < 0)
                mstr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lcl) + "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigmaShort) + Math.Abs(sigval).ToString();
            return mstr;
        }

        public string BuildViolationString(int chartpos)
        {
            // chartpos 0 means the primary chart; every other value is labelled secondary.
            string fullstr = (chartpos == 0) ? SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart) : SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondarychart); //"Primary Chart" : "Secondary Chart";
            string rulesetstr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.basicRules + controlRuleSet);	// rule set names start at 75
            string violationstr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.rule) + " #" + controlRuleNum.ToString() + " "  + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.violation); //"Violation";
            string rulevaluestr = numberValuesForRuleViolation.ToString() + " of " + numberValuesInCalculation.ToString();
            string rulestr = getTemplateString(spcRuleTemplate);
            // The sigma part keeps the sign, so a low-side rule prints -2- followed by the sigma
            // word. It is dropped for the centerline template, blanked for trend and alternating
            // templates that use no sigma, and replaced by the centerline word when the truncated
            // sigma is 0, as for the rows that count samples on one side of center.
            string sigmastr = ((int)limitSigmaNum).ToString() + "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigma); //"-Sigma";
            if (spcRuleTemplate == SPC_RULE_TEMPLATE0)
                sigmastr = "";
            else if (
            (spcRuleTemplate == SPC_RULE_TEMPLATE5) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE6) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE7) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE10) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE11) 
            )
                sigmastr = " ";
            else if ((int)limitSigmaNum == 0)
                sigmastr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.centerline); //"Centerline";


            // Example for rule 3 of wecoRuleCalculationConstants on the primary chart: the primary
            // chart word and a colon, the set name, the rule word with #3 and the violation word,
            // then 2 of 3, the less-than word and -2- with the sigma word.
            return fullstr + ": " + rulesetstr + " " + violationstr + " " + rulevaluestr + " " + rulestr + " " + sigmastr;
        }
        public string BuildTemplateViolationString(int chartpos)
        {
            // Same layout as BuildViolationString without the rule set name and rule number, for
            // limits built from templates rather than from rule-set rows.
            string fullstr = (chartpos == 0) ? SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart) : 
                SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondarychart); //"Primary Chart" : "Secondary Chart";
            string violationstr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.violation); //"Violation";
            string rulevaluestr = numberValuesForRuleViolation.ToString() + " of " + numberValuesInCalculation.ToString();
            string rulestr = getTemplateString(spcRuleTemplate);
            string sigmastr = ((int)limitSigmaNum).ToString() + "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigma); //"-Sigma";
            if (spcRuleTemplate == SPC_RULE_TEMPLATE0)
                sigmastr = "";
            else if (
            (spcRuleTemplate == SPC_RULE_TEMPLATE5) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE6) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE7) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE10) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE11)
            )
            {
                sigmastr = " ";
            }
            else if ((int)limitSigmaNum == 0)
                sigmastr = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.centerline); // "Centerline";

            return fullstr + ":  " + violationstr + " " + rulevaluestr + " " + rulestr + " " + sigmastr;
        }

        public bool SimpleLimitTest(double value, double limitvalue, int limittype)
        {
            // The instance's alarmState picks the thresholds: while not in alarm, a low limit
            // trips at or below limitvalue; while in alarm, it holds until the value rises past
            // limitvalue plus hysteresisValue, and the high side mirrors this with limitvalue
            // minus hysteresisValue. Values rejected by ChartSupport.BGoodValue and any limittype
            // other than low or high give false. The instance state is used even when the N-of-M
            // evaluators pass in past samples.
            bool locAlarmState = false;
			
            if (!ChartSupport.BGoodValue(value))
                return locAlarmState;
            // low limit
            switch (limittype)
            {
                case SPC_LOWERTHAN_LIMIT:
                    if (alarmState == false)
                    {
                        if ((comparisonOperator == true) && (value <= limitvalue))
                            locAlarmState = true;
                        else if ((comparisonOperator == false) && (value < limitvalue))
                            locAlarmState = true;
                        else
                            locAlarmState = false;
                    }
                    else
                    {
                        // Leaving a low alarm, with limit 10 and hysteresis 2: the inclusive
                        // operator keeps the alarm at 12 and clears it at 12.1; the strict
                        // operator clears it at 12.
                        if ((comparisonOperator == false) && (value >= (limitvalue + hysteresisValue)))
                             locAlarmState = false;
                        else if ((comparisonOperator == true) && (value > (limitvalue + hysteresisValue)))
                             locAlarmState = false;
                        else
                            locAlarmState = true;
                    }
                    break;
                case SPC_GREATERTHAN_LIMIT:
                    if (alarmState == false)
                    {
                        if ((comparisonOperator == true) && (value >= limitvalue))
                            locAlarmState = true;
                        else if ((comparisonOperator == false) && (value > limitvalue))
                            locAlarmState = true;
                        else
                            locAlarmState = false;
                    }
                    else
                    {
                        // Leaving a high alarm, with limit 10 and hysteresis 2: the inclusive
                        // operator keeps the alarm at 8 and clears it at 7.9; the strict operator
                        // clears it at 8.
                        if ((comparisonOperator == false) && (value <= (limitvalue - hysteresisValue)))
                            locAlarmState = false;
                        else if ((comparisonOperator == true) && (value < (limitvalue - hysteresisValue)))
                            locAlarmState = false;
                        else
                            locAlarmState = true;
                    }
                    break;
            }
            return locAlarmState;
        }

        private bool EvalEnteringPoint(int index, int count)
        {
            // True only for the first sample examined, the newest, when it did not meet the
            // condition and either N equals M or ControlRuleEnteringPointTest is set; callers then
            // return no violation at once. With N = M one failing sample already makes N
            // unreachable. Example: an 8-of-8 rule whose newest sample is not below center returns
            // false without scanning the other seven.
            bool rval = false;
            if ((index == 0) && (count == 0))
            {
                if ((numberValuesForRuleViolation == numberValuesInCalculation) || controlRuleEnteringPointTest)
                    rval = true;
            }
            return rval;
        }

        private int GetNumValuesSinceRecenter(int currentindex)
        {
            // Scans recenterList from its end for a recenter index r with currentindex - M < r <=
            // currentindex and returns currentindex - r; with none in range it returns
            // currentindex. Example: currentindex 20, M 8 and list {5, 17}: 17 lies in (12, 20],
            // so 3 is returned.
            int minlen = currentindex;
            for (int i = recenterList.Length - 1; i >= 0; i--)
            {
                if ((recenterList[i] <= currentindex) && (recenterList[i] > currentindex - numberValuesInCalculation))
                {
                    minlen = currentindex - recenterList[i];
                    break;
                }
            }
            return minlen;
        }

        // this function returns the minimum of :
        //	the len of the entire array
        //	the keep count
        //	the number of values since this last centerline change
        private int CalcAdjNumToEvaluate(int histbufferlen, int index, bool addone)
        {
            // A non-positive index means the newest sample of the buffer, and addone counts the
            // recenter sample itself. Example: buffer 21, index 20, M 8, recenter at 17: min(21,
            // 8) is 8, samples since recenter 3, plus one is 4, so indices 20 down to 17 are
            // evaluated. Without addone the result is 3, which the trend and alternating
            // evaluators use as a count of differences, still reaching back to 17.
            if (index <= 0)
                index = histbufferlen - 1;
            int limitnum = Math.Min(histbufferlen, numberValuesInCalculation);
            int lennum = GetNumValuesSinceRecenter(index);
            if (addone)
                lennum++;
            return Math.Min(limitnum, lennum);

        }

        public bool ProcessNofMXSigma(int index)
        {
            // Counts, from the newest sample backward over the adjusted window, the valid samples
            // that pass SimpleLimitTest against the limit in force at each sample, with
            // controlLimitType giving the side. An index of 0 or more evaluates as if that sample
            // were the newest; a negative index uses the whole series.
            double controllimitvalue = controlLimitValue;
            double[] pdyarray = calculatedValueSrc.CalculatedValues;
            BoolArray validvalueflags = calculatedValueSrc.ValidValueFlags;
            double value = 0;
            bool alarmStateLocal = false;
            int sum = 0;
            int k = pdyarray.Length;
            int index2;
            bool firstislegit = false;

            if (index >= 0)		// for visualization.
                k = index + 1;
            if (index < 0)	// initialize
                index = k - 1;

            int stop = CalcAdjNumToEvaluate(k, index, true);
            // Invalid samples are skipped but still use up a position in the window, so they
            // reduce how many samples can count.
            for (int i = 0; i < stop; i++)
            {
                index2 = k - i - 1;
                if (validvalueflags[index2])
                {
                    controllimitvalue = GetControlLimitValue(index2);
                    value = pdyarray[index2];
                    if (SimpleLimitTest(value, controllimitvalue, controlLimitType) == true)
                    {
                        sum++;
                    }
                    // firstislegit records whether the newest sample violated; it stays false when
                    // the newest sample is invalid.
                    if (i == 0)
                        firstislegit = (sum == 1);
                    if (EvalEnteringPoint(i, sum))
                        return false;
                }

            }

            // Example with a low limit of 8, N 2, M 3 and samples newest to oldest 9, 7, 6: the
            // count is 2, so the rule fires, unless altNofMRule is set, which also requires the
            // newest sample to violate and here turns the result to false.
            if (sum >= numberValuesForRuleViolation)
            {
                alarmStateLocal = true;
                if (altNofMRule && (firstislegit == false))
                    alarmStateLocal = false;
            }
            else
                alarmStateLocal = false;
            return alarmStateLocal;
        }
        public bool ProcessNofMXSigmaTwoSided(int index, bool singleended)		// two sided test
        {
            // Two passes over the last min(k, M) samples, without recenter adjustment: first
            // counting samples above the limit history, then samples below the mirrored limit,
            // which is centerlineValue minus the limit's distance from it, or
            // MirroredControlLimit's history when set. Both passes fix the side through testtype,
            // ignoring controlLimitType, but SimpleLimitTest still applies hysteresis from
            // alarmState.
            double[] pdyarray = calculatedValueSrc.CalculatedValues;
            BoolArray validvalueflags = calculatedValueSrc.ValidValueFlags;
            double value = 0;
            bool alarmStateLocal = false;
            int sum = 0;
            int k = pdyarray.Length;
            double controllimitvalue = controlLimitValue;
            int testtype = SPC_GREATERTHAN_LIMIT;
            if (index >= 0)		// for visualization.
                k = index + 1;

            int len = Math.Min(k, numberValuesInCalculation);
            for (int i = 0; i < len; i++)
            {
                int index2 = k - i - 1;

                controllimitvalue = GetControlLimitValue(index2);
                if (validvalueflags[index2])
                {
                    value = pdyarray[index2];
                    if (SimpleLimitTest(value, controllimitvalue, testtype) == true)
                    {
                        sum++;
                    }
                    if (singleended)
                        if (EvalEnteringPoint(i, sum))
                            return false;
                }

            }
            // The high side reaching N on its own returns at once.
            if (sum >= numberValuesForRuleViolation)
            {

                alarmStateLocal = true;
                return alarmStateLocal;
            }
            alarmStateLocal = false;
            // Single-ended (template 3) restarts the count, so each side must reach N alone;
            // template 4 carries the high count over, so violations on both sides add up. Example
            // with center 10, limit 13, mirror 7 and N 8: five samples above 13 and three below 7
            // fire template 4 but not template 3.
            if (singleended)
                sum = 0;
            testtype = SPC_LOWERTHAN_LIMIT;
            for (int j = 0; j < len; j++)
            {
                int index2 = k - j - 1;
                controllimitvalue = GetControlLimitValue(index2);
                // Reflection about the centerline: center 10 and limit 13 give 7.
                controllimitvalue = centerlineValue - (controllimitvalue - centerlineValue);
                if (MirroredControlLimit != null)
                    controllimitvalue = MirroredControlLimit.GetControlLimitValue(index2);
                if (validvalueflags[index2])
                {
                    value = pdyarray[index2];
                    if (SimpleLimitTest(value, controllimitvalue, testtype) == true)
                        sum++;
                    if (singleended)
                        if (EvalEnteringPoint(j, sum))
                            return false;
                }
            }
            if (sum >= numberValuesForRuleViolation)
            {
                alarmStateLocal = true;
            }
            return alarmStateLocal;
        }

        public bool ProcessNofMTrending(int index, int dir) // direction: 0 down, 1 up, 2 either
        {
            // Counts direction changes between neighbouring samples over stop differences, without
            // consulting validity flags; each step reads the sample one older than the one
            // counted, so the window reaches stop + 1 samples back. Equal neighbours count in
            // neither direction, and counts need not form consecutive runs. Direction 2 keeps up
            // and down counts separately, and the larger one is compared with N.
            double[] pdyarray = calculatedValueSrc.CalculatedValues;
            bool alarmStateLocal = false;
            int upcount = 0;
            int downcount = 0;
            int nvalues = numberValuesInCalculation;
            int k = pdyarray.Length;
            double difference = 0.0;

            if (index >= 0)		// for visualization.
                k = index + 1;

            // count
            int stop = CalcAdjNumToEvaluate(k, index, false);
            for (int i = 0; i < stop; i++)
            {
                difference = pdyarray[k - i - 1] - pdyarray[k - i - 2];
                if (dir == 1)		// up
                {
                    if (difference > 0.0)
                        upcount++;
                }
                else if (dir == 0)	// down
                {
                    if (difference < 0.0)
                        downcount++;
                }
                else if (dir == 2)	// either
                {
                    if (difference < 0.0)
                        downcount++;
                    else if (difference > 0.0)
                        upcount++;
                }
            }
            // check for entering and exiting violation sequence
            if (controlRuleEnteringPointTest)
            {
                // With the global entering-point flag, a majority trend whose newest step goes the
                // other way is not a violation; equal up and down counts skip this check.
                if (upcount > downcount)
                {
                    int i = 0;
                    difference = pdyarray[k - i - 1] - pdyarray[k - i - 2];
                    if (difference < 0.0)
                        return false;
                }
                else if (upcount < downcount)
                {
                    int i = 0;
                    difference = pdyarray[k - i - 1] - pdyarray[k - i - 2];
                    if (difference > 0.0)
                        return false;
                }
            }

            // Example, template 7 with N = M = 6 and samples rising 1 through 7: all six
            // differences are positive, upcount is 6 and the rule fires.
            if (Math.Max(upcount, downcount) >= numberValuesForRuleViolation)
                alarmStateLocal = true;
            else
                alarmStateLocal = false;
            return alarmStateLocal;
        }
        // determine if n of last m are within n sigmas
        public bool ProcessNofMWithinXSigmax(int index, bool within)
        {
            // Counts valid samples strictly inside the band between the mirrored low limit and the
            // limit when within is true, or strictly outside it when false, and compares the count
            // with N. The low side is the limit reflected about centerlineValue unless
            // MirroredControlLimit supplies it.
            double controllimitvalue = controlLimitValue;
            double[] pdyarray = calculatedValueSrc.CalculatedValues;
            BoolArray validvalueflags = calculatedValueSrc.ValidValueFlags;
            double value = 0;
            bool alarmStateLocal = false;
            int sum = 0;
            int nvalues = numberValuesInCalculation;
            int k = pdyarray.Length;

            double lowcontrollimit = 0;

            if (index >= 0)		// for visualization.
                k = index + 1;

            int stop = CalcAdjNumToEvaluate(k, index, true);
            for (int i = 0; i < stop; i++)
            {
                int adjustedindex = k - i - 1;
                controllimitvalue = GetControlLimitValue(adjustedindex);
                if (validvalueflags[adjustedindex])
                {
                    value = pdyarray[adjustedindex];
                    lowcontrollimit = centerlineValue - (controllimitvalue - centerlineValue);
                    if (MirroredControlLimit != null)
                        lowcontrollimit = MirroredControlLimit.GetControlLimitValue(adjustedindex);
                    if (within)
                    {
                        if ((value > lowcontrollimit) && (value < controllimitvalue))
                        {
                            sum++;
                        }
                    }
                    else
                    {
                        if ((value < lowcontrollimit) || (value > controllimitvalue))
                        {
                            sum++;
                        }
                    }
                    if (EvalEnteringPoint(i, sum))
                        return false;
                }
            }
            if (sum >= numberValuesForRuleViolation)
            {
                alarmStateLocal = true;
            }
            else
                alarmStateLocal = false;
            return alarmStateLocal;
        }

        public bool ProcessNofMWithinXSigma(int index, bool centerline)   // if true, only within 1 sigma of centerline, otherwise, with respect to the current control limits
        {
            // Three modes. With centerline true (template 8) it counts valid samples strictly
            // inside the band around the centerline. Otherwise (template 9) it compares the spread
            // of the samples with the band: with N = M the whole window must fit, and with N < M
            // it is enough that the window minus any one sample fits.
            double controllimitvalue = controlLimitValue;
            double[] pdyarray = calculatedValueSrc.CalculatedValues;
            BoolArray validvalueflags = calculatedValueSrc.ValidValueFlags;
            double value = 0;
            bool alarmStateLocal = false;
            int sum = 0;
            int nvalues = numberValuesInCalculation;
            int k = pdyarray.Length;
            double lowcontrollimit = 0;

            if (index >= 0)		// for visualization.
                k = index + 1;

            double minvalue = 0;
            double maxvalue = 0;

            int stop = CalcAdjNumToEvaluate(k, index, true);
            if (centerline)
            {
                // within 1 sigma of centerline
                for (int i = 0; i < stop; i++)
                {
                    int adjustedindex = k - i - 1;
                    
                    if (validvalueflags[adjustedindex])
                    {
                        controllimitvalue = GetControlLimitValue(adjustedindex);	
                        value = pdyarray[adjustedindex];
                        lowcontrollimit = centerlineValue - (controllimitvalue - centerlineValue);
                        if (MirroredControlLimit != null)
                            lowcontrollimit = MirroredControlLimit.GetControlLimitValue(adjustedindex);
                        // Example, a 15-of-15 rule with center 10 and a one-sigma limit of 11: the
                        // band is (9, 11), and 15 samples inside it fire the rule.
                        if ((value > lowcontrollimit) && (value < controllimitvalue))  
                        {
                            sum++;
                        }
                        if (EvalEnteringPoint(i, sum))
                            return false;
                    }
                }
                if (sum >= numberValuesForRuleViolation)
                {
                    alarmStateLocal = true;
                }
                else
                    alarmStateLocal = false;
            }
            else if (numberValuesInCalculation == numberValuesForRuleViolation)
            {
                // spread of all values is less than the width between the limits

                double limitwidth = Math.Abs(2 * limitSigmaNum * limitSigma2);
                for (int i = 0; i < stop; i++)
                {
                    int adjustedindex = k - i - 1;
                    controllimitvalue = GetControlLimitValue(adjustedindex);	
                    if (validvalueflags[adjustedindex])
                    {
                        // Width between the two limits at this sample: twice the distance to the
                        // centerline, or limit minus mirror. Example: center 10 and limit 13 give
                        // 6; samples ranging from 8 to 12 spread 4, which is below 6 and fires.
                        limitwidth = 2 * Math.Abs(controllimitvalue - centerlineValue);
                        if (MirroredControlLimit != null)
                            limitwidth = controllimitvalue - MirroredControlLimit.GetControlLimitValue(adjustedindex);
                        value = pdyarray[adjustedindex];
                        if (i == 0)
                        {
                            minvalue = value;
                            maxvalue = value;
                        }
                        else
                        {
                            if (value < minvalue)
                                minvalue = value;
                            if (value > maxvalue)
                                maxvalue = value;
                        }
                    }
                }
                if (Math.Abs(maxvalue - minvalue) < limitwidth)
                    {
                        alarmStateLocal = true;
                    }
            }
            else  // if numberValuesInCalculation is not equal to numberValuesForRuleViolation
            {
                // spread of the values, leaving one out at a time, is less than the distance of the limit from the centerline

                double limitwidth = Math.Abs(limitSigmaNum * limitSigma2);
                // Leave-one-out: sample i is excluded and the spread of the rest is compared with
                // the distance of the limit from the centerline, not with the full width. Example,
                // M 5, N 4, center 10, limit 12: samples 10, 10.5, 11, 10.2 and 15 fire once 15 is
                // left out, since the rest spread 1, below 2.
                for (int i = 0; i < stop; i++)
                {
                    for (int jj = 0; jj < stop; jj++)
                    {
                        if (i != jj)
                        {
                            int adjustedindex = k - jj - 1;
                            if (validvalueflags[adjustedindex])
                            {
                                value = pdyarray[adjustedindex];
                                controllimitvalue = GetControlLimitValue(adjustedindex);
                                limitwidth = Math.Abs(controllimitvalue - centerlineValue);
                                // Resets min and max at the first sample included in this pass:
                                // index 0, or index 1 when index 0 is the one left out.
                                if ((jj == 0) || ((i == 0) && (jj == 1)))
                                {
                                    minvalue = value;
                                    maxvalue = value;
                                }
                                else
                                {
                                    if (value < minvalue)
                                        minvalue = value;
                                    if (value > maxvalue)
                                        maxvalue = value;
                                }
                            }
                        }
                    }
                    // The first exclusion whose remaining spread fits ends the search with a
                    // violation.
                    if (Math.Abs(maxvalue - minvalue) < limitwidth)
                    {
                        alarmStateLocal = true;
                        break;
                    }
                }
            }
            return alarmStateLocal;
        }


        // handles the 1 of 1 alternating case: the last two points lie beyond opposite limits
            private bool ProcessRange4AsSpecialCase(int index, bool centerline)
        {
            // Uses only the two newest samples, at k - 1 and k - 2, with the limits in force at
            // each: it fires when the newest is above its limit and the previous one below its
            // mirrored limit, or the reverse. Example with center 10, limit 12 and mirror 8:
            // previous 7 and newest 13 fire.
            double[] pdyarray = calculatedValueSrc.CalculatedValues;
            int k = pdyarray.Length;
            if (index >= 0)		// for visualization.
                k = index + 1;
            bool alarmStateLocal = false;
            double highlimit = controlLimitValue;
            double value = 0;
            double prevvalue = 0;
            double lowlimit = centerlineValue -  (highlimit- centerlineValue);
            if (MirroredControlLimit != null)
                lowlimit = MirroredControlLimit.ControlLimitValue;
            // k above 1 keeps k - 2 inside the array; with a single sample there is no pair and
            // the result stays false.
            if ((k > 1) && (k <= pdyarray.Length))
            {
                value = pdyarray[k - 1];
                prevvalue = pdyarray[k - 2];
                double highcontrollimit = GetControlLimitValue(k - 1);
                double prevhighlimit = GetControlLimitValue(k - 2);
                double lowlimit2 = centerlineValue - (highcontrollimit - centerlineValue);
                double prevlowlimit = centerlineValue - (prevhighlimit - centerlineValue);
                if (MirroredControlLimit != null)
                {
                    lowlimit2 = MirroredControlLimit.GetControlLimitValue(k - 1);
                    prevlowlimit = MirroredControlLimit.GetControlLimitValue(k - 2);
                }
                if (((value > highcontrollimit) && (prevvalue < prevlowlimit)) || ((value < lowlimit2) && (prevvalue > prevhighlimit)))
                {
                    alarmStateLocal = true;
                }
            }
            return alarmStateLocal;
        }


        // this method checks for alternating values
        // it uses controlRuleEnteringPointTest 
        // to see if the first value indicates alternating
        // the centerline option specifies if the alternating checks are against the central line or the control limit values
        // 
        public bool ProcessNofMAlternating(int index, bool centerline)
        {

            // Counts sign changes between successive differences of neighbouring valid samples.
            // With centerline false (template 11) the first difference sets the count to 1 and
            // each reversal adds one; a difference that keeps the direction adds nothing and does
            // not reset the count. Example, 14 of 14: up to 14 differences are examined, and all
            // 13 reversals are needed to reach 14.
            double[] pdyarray = calculatedValueSrc.CalculatedValues;
            BoolArray validvalueflags = calculatedValueSrc.ValidValueFlags;
            bool alarmStateLocal = false;
            int sum = 0;
            int nvalues = numberValuesInCalculation;
            int k = pdyarray.Length;
            double difference = 0.0;
            double difference2 = 0.0;
            double lowcontrollimit = 0;

            if (index >= 0)		// for visualization.
                k = index + 1;

            // stop is taken without the extra sample because each step compares a sample with the
            // one before it.
            int stop = CalcAdjNumToEvaluate(k, index, false);
            double controllimitvalue = Math.Abs(limitSigmaNum * limitSigma2);

            // Template 10 with N = M = 1 is the two-point case handled by
            // ProcessRange4AsSpecialCase.
            if (centerline && (numberValuesInCalculation == 1) && (numberValuesForRuleViolation == 1))
                return ProcessRange4AsSpecialCase(index, centerline);

            for (int i = 0; i < stop; i++)
            {
                int adjustedindex = k - i - 1;
                if (validvalueflags[adjustedindex])
                {
                    double value = pdyarray[adjustedindex];
                    // The band half-width is rebuilt from the limit history at each valid sample;
                    // the starting value from limitSigmaNum and limitSigma2 is not used for any
                    // comparison.
                    controllimitvalue = Math.Abs(GetControlLimitValue(adjustedindex) - centerlineValue);
                    lowcontrollimit = centerlineValue - controllimitvalue;
                    if (MirroredControlLimit != null)
                        lowcontrollimit = MirroredControlLimit.GetControlLimitValue(adjustedindex);
                    if (centerline == false)
                    {
                        if (i == 0)
                        {
                            difference = pdyarray[k - i - 1] - pdyarray[k - i - 2];
                            sum = 1;
                        }
                        else
                        {
                            difference2 = pdyarray[k - i - 1] - pdyarray[k - i - 2];
                            if (((difference > 0) && (difference2 < 0)) ||
                                ((difference < 0) && (difference2 > 0)))
                            {
                                difference = difference2;
                                sum++;
                            }
                        }
                    }
                    else	// centerline is true
                    {
                        // With centerline true a pair counts only when the sample and its
                        // predecessor lie beyond opposite limits, the high side compared with the
                        // current controlLimitValue and the low side with the mirrored limit at
                        // that sample, and its difference reverses the last counted one. The first
                        // such pair starts the count at 1.
                        if (sum == 0)
                        {
                            if (((pdyarray[adjustedindex] > controlLimitValue) && (pdyarray[adjustedindex - 1] < lowcontrollimit)) ||
                            ((pdyarray[adjustedindex] < lowcontrollimit) && (pdyarray[adjustedindex - 1] > controlLimitValue)))
                            {
                                difference = pdyarray[k - i - 1] - pdyarray[k - i - 2];
                                sum = 1;
                                continue;
                            }

                        }
                        difference2 = pdyarray[k - i - 1] - pdyarray[k - i - 2];
                        if (((difference > 0) && (difference2 < 0)) ||
                            ((difference < 0) && (difference2 > 0)))
                        {
                            if (((pdyarray[adjustedindex] > controlLimitValue) && (pdyarray[adjustedindex - 1] < lowcontrollimit)) ||
                                ((pdyarray[adjustedindex] < lowcontrollimit) && (pdyarray[adjustedindex - 1] > controlLimitValue)))
                            {
                                difference = difference2;
                                sum++;
                            }
                        }
                    }
                    // Shifted by one so the check applies after the second sample: a count of
                    // exactly 1 there returns false when N equals M or the global flag is set. For
                    // template 11 with both samples valid, that means the second difference did
                    // not reverse the first.
                    if (EvalEnteringPoint(i - 1, sum - 1))
                    {
                        return false;
                    }
                }
            }
            if (sum >= numberValuesForRuleViolation)
            {
                alarmStateLocal = true;
            }
            else
                alarmStateLocal = false;
            return alarmStateLocal;
        }

        // checks if a template uses the Primary Chart control  limit value as anchors for checking the secondary process variable
        //  if so, then additional control limits are added to handle the rule violations

        public bool HasPhantomControlLimit()
        {
            // True for rules 10 and 12 of WECOANDSUPP_RULES and NELSON_RULES, rule 11 of
            // JURAN_RULES, and any record whose template is 4, 8 or 9. In the tables those rows
            // already carry template 4 or 8, so the rule-number checks matter when SpcRuleTemplate
            // has since been changed.
            bool retval = false;
            int ruleset = controlRuleSet;
            int rulenum = controlRuleNum;
            int templ = spcRuleTemplate;
            if ((ruleset == WECOANDSUPP_RULES) || (ruleset == NELSON_RULES))
            {
                if (rulenum == 12)		// 8 of 8 outside one sigma
                {
                    retval = true;
                    return retval;
                }
            }
            if ((ruleset == WECOANDSUPP_RULES) || (ruleset == NELSON_RULES))
            {
                if (rulenum == 10) // 15 of 15 within 1 sigma
                {
                    retval = true;
                    return retval;
                }
            }
            if (ruleset == JURAN_RULES)
            {
                if (rulenum == 11)	// 8 of 8 outside one sigma
                {
                    retval = true;
                    return retval;
                }
            }
            switch (templ)
            {
                case SPC_RULE_TEMPLATE4:
                case SPC_RULE_TEMPLATE8:
                case SPC_RULE_TEMPLATE9:
                    retval = true;
                    break;
                default:
                    break;
            }
            return retval;
        }

        // master control for performing control rule analysis, based on the number of points used to perform the calculation and the number of violation
        //  and the direction of the trend or the side of the limit required for the control rule violation
        //  available templates
        //
        // SPC_RULE_TEMPLATE0 0 CENTERLINE
        // SPC_RULE_TEMPLATE1 1 LESSTHAN
        // SPC_RULE_TEMPLATE2 2 GREATERTHAN
        // SPC_RULE_TEMPLATE3 3 GREATERTHAN
        // SPC_RULE_TEMPLATE4 4 OUTSIDE
        // SPC_RULE_TEMPLATE5 5 DECREASING
        // SPC_RULE_TEMPLATE6 6 INCREASING
        // SPC_RULE_TEMPLATE7 7 TRENDING
        // SPC_RULE_TEMPLATE8 8 WITHIN
        // SPC_RULE_TEMPLATE9 9 WITHIN
        // SPC_RULE_TEMPLATE10 10 ALTERNATING
        // SPC_RULE_TEMPLATE11 11 ALTERNATING
        // SPC_RULE_TEMPLATE12 12 GREATERTHAN	// not implemented except as phantom
        // SPC_RULE_TEMPLATE13 13 LESSTHAN		// not implemented except as phantom
       
        public bool ProcessSPCRuleTemplate(int template, int index)
        {
            // Templates 1 and 2 both go to ProcessNofMXSigma; the side comes from
            // controlLimitType, which AssignLimitPropertiesBasedOnTemplate sets from the template.
            // Templates 0, 12, 13 and unknown values return false. An index of -1 evaluates at the
            // newest sample of the whole series.
            bool alarmstate = false;
            switch (template)
            {
                case SPC_RULE_TEMPLATE0:		// centerline, no rule actually
                    alarmstate = false;
                    break;
                case SPC_RULE_TEMPLATE1:		// low limit rule
                    alarmstate = ProcessNofMXSigma(index);
                    break;
                case SPC_RULE_TEMPLATE2:		// high limit rule
                    alarmstate = ProcessNofMXSigma(index);
                    break;
                case SPC_RULE_TEMPLATE3:		// two sided, single ended
                    alarmstate = ProcessNofMXSigmaTwoSided(index, true);
                    break;
                case SPC_RULE_TEMPLATE4:		// two sided
                    alarmstate = ProcessNofMXSigmaTwoSided(index, false);
                    break;
                case SPC_RULE_TEMPLATE5:
                    alarmstate = ProcessNofMTrending(index, 0);	// down
                    break;
                case SPC_RULE_TEMPLATE6:
                    alarmstate = ProcessNofMTrending(index, 1);	// up
                    break;
                case SPC_RULE_TEMPLATE7:			// special case, where the trends may be up or down but dont have to be consistent
                    alarmstate = ProcessNofMTrending(index, 2);
                    break;
                case SPC_RULE_TEMPLATE8:
                    alarmstate = ProcessNofMWithinXSigma(index, true);	// 1 sigma
                    break;
                case SPC_RULE_TEMPLATE9:
                    alarmstate = ProcessNofMWithinXSigma(index, false);	// on limit
                    break;
                case SPC_RULE_TEMPLATE10:
                    alarmstate = ProcessNofMAlternating(index, true);	// on centerline
                    break;
                case SPC_RULE_TEMPLATE11:
                    alarmstate = ProcessNofMAlternating(index, false);	// on adjacent point
                    break;
                case SPC_RULE_TEMPLATE12:
                    break;
                case SPC_RULE_TEMPLATE13:
                    break;
                default:
                    break;
            }
            return alarmstate;
        }

        internal bool ComplexRuleTest()
        {
            bool rval = false;
            // && binds tighter than ||, so the test reads: rule number above 2, or template above
            // 2, or a limit template with a window over 1. Examples: BASIC_RULES row 1 (template
            // 1, M 1) is simple; rule 3 of the WECO_RULES set (2 of 3) is complex; rule 11 of
            // WESTGARD_RULES, a 1-of-1 limit, is complex through its rule number alone.
            if ((alarmRule > SPC_WE_2) || (spcRuleTemplate > SPC_RULE_TEMPLATE2) || (spcRuleTemplate > SPC_RULE_TEMPLATE0) && (numberValuesInCalculation > 1))
                rval = true;
            return rval;
        }
        #endregion

        /// <summary>
        /// WEControlRuleCheck and ControlRuleCheck both run the current template; the overloads
        /// without an index evaluate at the newest sample.
        /// </summary>
        public bool WEControlRuleCheck()		// actually handles shewart rules
        {
            return ProcessSPCRuleTemplate(spcRuleTemplate, -1);
        }
        public bool WEControlRuleCheck(int index)  // used for generation
        {
            return ProcessSPCRuleTemplate(spcRuleTemplate, index);
        }

        public bool ControlRuleCheck()
        {
            return ProcessSPCRuleTemplate(spcRuleTemplate, -1);
        }
        public bool ControlRuleCheck(int index)
        {
            return ProcessSPCRuleTemplate(spcRuleTemplate, index);
        }

        public bool CheckAlarm()
        {
            bool localAlarmState = false;
            if ((calculatedValueSrc != null) && (calculatedValueSrc.IsValueValid()))
            {
                // Tests the source's current value; the result is not stored in alarmState.
                double value = calculatedValueSrc.CalculatedValue;	// the calculate value
                localAlarmState = CheckAlarm(value);
            }
            return localAlarmState;
        }

        public void FinalizeAlarmState(bool state)
        {
            // Sets both states to the same value, so right after this call AlarmState and
            // PrevAlarmState show no transition.
            alarmState = state;
            prevAlarmState = alarmState;
        }

        public bool CheckAlarm(double newvalue)
        {
            bool locAlarmState = false;

            if (!ChartSupport.BGoodValue(newvalue))
                return locAlarmState;
            if (!alarmEnable)
                return locAlarmState;
            // On the N-of-M path newvalue is only checked for validity and the stored series is
            // evaluated at its newest sample; on the simple path newvalue is tested against the
            // current limit. alarmState is left unchanged, so the hysteresis state follows only
            // the indexed overloads and FinalizeAlarmState.
            bool compltest = ComplexRuleTest();

            if (compltest == true)
            {
                locAlarmState = ControlRuleCheck();
            }
            else

                locAlarmState = SimpleLimitTest(newvalue, controlLimitValue, controlLimitType);

            return locAlarmState;
        }

        public bool CheckAlarm(double newvalue, int index)
        {
            bool locAlarmState = false;

            if (!ChartSupport.BGoodValue(newvalue))
                return locAlarmState;
            if (!alarmEnable)
                return locAlarmState;

            bool compltest = ComplexRuleTest();

            if (compltest == true)
            {
                locAlarmState = ControlRuleCheck(index);
            }
            else
                locAlarmState = CheckAlarm(newvalue);

            // Invalid values and a disabled alarm return before this point and leave both states
            // unchanged. Example: a false state followed by a true result gives PrevAlarmState
            // false and AlarmState true, a newly raised alarm.
            prevAlarmState = alarmState;
            alarmState = locAlarmState;
            return locAlarmState;
        }

        public bool CheckAlarm(double newvalue, int index, bool useCalculatedValue)
        {
            bool locAlarmState = false;

            if (!ChartSupport.BGoodValue(newvalue))
                return locAlarmState;
            if (!alarmEnable)
                return locAlarmState;

            bool compltest = ComplexRuleTest();
            if (compltest == true)
            {
                locAlarmState = ControlRuleCheck(index);
            }
            else if (useCalculatedValue && (calculatedValueSrc != null))
            {
                // The validity check above used the passed value; here the stored value at index
                // replaces it, and CheckAlarm(double) checks that one again. index has to lie
                // inside CalculatedValues.
                newvalue = calculatedValueSrc.CalculatedValues[index];
                locAlarmState = CheckAlarm(newvalue);
            }
            else
                locAlarmState = CheckAlarm(newvalue);

            prevAlarmState = alarmState;
            alarmState = locAlarmState;
            return locAlarmState;
        }
        public string AlarmMessage
        {
            get { return alarmMessage; }
            set { alarmMessage = value; }
        }

        public string ControlLimitText
        {
            get { return controlLimitText; }
            set { controlLimitText = value; }
        }

        public bool GetAlarm(double newvalue)
        {
            bool locAlarmState = false;

            // Gives the same result as CheckAlarm(double), which checks alarmEnable again.
            if (alarmEnable)
            {
                locAlarmState = CheckAlarm(newvalue);
            }
            return locAlarmState;
        }
        public void SetControlLimitValueAndHistory(double value)
        {
            // SetControlLimitValueAndHistory and AddControlLimitHistoryValue do the same.
            // Appending one entry per sample keeps the history in step with the calculated values,
            // which the evaluators read at the same index.
            controlLimitValue = value;
            controlLimitValues.Add(controlLimitValue);
        }
        public void SetControlLimitValue(double value)
        {
            // Changes only the current limit; history entries keep their values, so evaluators use
            // the new value only for indices beyond the end of the history.
            controlLimitValue = value;
        }
        public double GetControlLimitHistoryValue(int index)
        {
            // No range fallback here, unlike GetControlLimitValue; index has to lie inside the
            // history.
            return controlLimitValues[index];
        }

        public double GetControlLimitValue(int index)
        {
            double rval = controlLimitValue;
            // Example: with five history entries, index 3 returns entry 3, while 7 or -1 return
            // controlLimitValue.
            if ((index >= 0)  && (index < controlLimitValues.Length))
                rval = controlLimitValues[index];
            return rval;
        }

        public void SetControlLimitHistoryValue(int index, double value)
        {
            // Overwrites one existing entry; controlLimitValue is left unchanged.
            controlLimitValues[index] = value;
        }

        public void AddControlLimitHistoryValue(double value)
        {
            controlLimitValue = value;
            controlLimitValues.Add(controlLimitValue);
        }



        public int ControlLimitType
        {
            get { return controlLimitType; }
            set { controlLimitType = value; }
        }
        public double ControlLimitValue
        {
            get { return controlLimitValue; }
            set { controlLimitValue = value; }
        }
        // set both sigma values
        public void SetLimitSigma(double sigma)
        {
            // Sets the multiple and its copy together; limitSigma2 is left unchanged.
            limitSigma = limitSigmaNum = sigma;
        }
        public double LimitSigma
        {
            get { return limitSigma; }
            // Setting LimitSigma also sets LimitSigmaNum, while setting LimitSigmaNum alone leaves
            // LimitSigma unchanged.
            set { limitSigmaNum = limitSigma = value;}
        }
        // set bound sigma value.  For example, 3sigma average with two sigma limits to upper and lower control limits
        public void SetLimitSigma2(double sigma)
        {
            limitSigma2 = sigma;
        }
        public double LimitSigma2
        {
            get { return limitSigma2; }
            set { limitSigma2 = value; }
        }
        // floating point value, so that non-integer standard deviation values can be placed on charts
        public void SetLimitSigmaNum(double sigma)
        {
            limitSigmaNum = sigma;
        }
        public double LimitSigmaNum
        {
            get { return limitSigmaNum; }
            set { limitSigmaNum = value; }
        }
        public double[] ControlLimitValues
        {
            get { return controlLimitValues.GetElements(); }
            set
            {
                // Only positions that already exist are overwritten; extra input values are
                // ignored and a shorter array leaves later entries as they were. Example: a
                // history of 3 and an input of 5 replace the first 3 entries.
                for (int i = 0; i < value.Length; i++)
                {
                    if (i < controlLimitValues.Length)
                        controlLimitValues[i] = value[i];

                }
            }
        }

        public double HysteresisValue
        {
            get { return hysteresisValue; }
            set { hysteresisValue = value; }
        }

        public Color SymbolColor
        {
            get { return symbolColor; }
            set { symbolColor = value; }
        }

        public SPCControlChartData SPCProcessVar
        {
            get { return spcDataVar; }
            set { spcDataVar = value; }
        }

        public SPCChartObjects SPCChartObject
        {
            get { return spcChartObject; }
            set { spcChartObject = value; }
        }

        public SPCControlPlotObjectData SPCPlotObjectData
        {
            get { return spcPlotObjectData; }
            set { spcPlotObjectData = value; }
        }

        public int SPCControlLimitIndex
        {
            get { return spcControlLimitIndex; }
            set { spcControlLimitIndex = value; }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public bool AlarmEnable
        {
            get { return alarmEnable; }
            set { alarmEnable = value; }
        }

        public bool AlarmDisplay
        {
            get { return alarmDisplay; }
            set { alarmDisplay = value; }
        }
        public bool AlarmState
        {
            // Read-only here; it changes through the indexed CheckAlarm overloads and
            // FinalizeAlarmState.
            get { return alarmState; }
        }
        public bool PrevAlarmState
        {
            get { return prevAlarmState; }
        }


        public SPCCalculatedValueRecord CalculatedValueSrc
        {
            get { return calculatedValueSrc; }
            set { calculatedValueSrc = value; }
        }


        #region rule parameters

        internal void SetRuleParameters(int alarmrule)
        {
            // Takes N and M from the SPC_WE_ arrays only; template, sigma, rule set and limit type
            // are unchanged. alarmrule has to lie between 0 and 8.
            numberValuesInCalculation = weNumberValuesInCalculationConstants[alarmrule];
            numberValuesForRuleViolation = weNumberValuesForRuleViolationConstants[alarmrule];
        }

        // control rule functions

        internal void AssignLimitPropertiesBasedOnTemplate(int template)
        {
            // Colors come from the static defaults at the time of the call. Templates 0 and 3
            // leave symbolColor unchanged and template 3 also leaves alarmStatusRowString, while
            // every template value 0 to 13 sets controlLimitType.
            switch (template)
            {
                case SPC_RULE_TEMPLATE0:
                    controlLimitType = SPC_NOTA_LIMIT;
                    alarmStatusRowString = "";
                    break;
                case SPC_RULE_TEMPLATE1:
                    controlLimitType = SPC_LOWERTHAN_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lowAlarmStatus); //"Low Alarm";
                    symbolColor = defaultLowAlarmColor;
                    break;
                case SPC_RULE_TEMPLATE2:
                    controlLimitType = SPC_GREATERTHAN_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.highAlarmStatus); //"High Alarm";
                    symbolColor = defaultHighAlarmColor;
                    break;
                case SPC_RULE_TEMPLATE3:
                    controlLimitType = SPC_NOTA_LIMIT;
                    break;
                case SPC_RULE_TEMPLATE4:
                    controlLimitType = SPC_BEYOND_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.beyondAlarmStatus); //"Beyond Alarm";
                    symbolColor = defaultHighAlarmColor;
                    break;
                case SPC_RULE_TEMPLATE5:
                    controlLimitType = SPC_TRENDING_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trendingAlarmStatus); //"Trending Alarm";
                    symbolColor = defaultTrendingColor;
                    break;
                case SPC_RULE_TEMPLATE6:
                    controlLimitType = SPC_TRENDING_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trendingAlarmStatus); //"Trending Alarm";
                    symbolColor = defaultTrendingColor;
                    break;
                case SPC_RULE_TEMPLATE7:
                    controlLimitType = SPC_TRENDING_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trendingAlarmStatus); //"Trending Alarm";
                    symbolColor = defaultTrendingColor;
                    break;
                case SPC_RULE_TEMPLATE8:
                    controlLimitType = SPC_STRATIFICATION_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.stratificationAlarmStatus);  //"Stratification Alarm";
                    symbolColor = defaultStratificationColor;
                    break;
                case SPC_RULE_TEMPLATE9:
                    controlLimitType = SPC_STRATIFICATION_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.stratificationAlarmStatus);  //"Stratification Alarm";
                    symbolColor = defaultStratificationColor;
                    break;
                case SPC_RULE_TEMPLATE10:
                    controlLimitType = SPC_OSCILLATION_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.oscillationAlarmStatus); //"Alternating Alarm";
                    symbolColor = defaultAlternatingColor;
                    break;
                case SPC_RULE_TEMPLATE11:
                    controlLimitType = SPC_OSCILLATION_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.oscillationAlarmStatus); // "Alternating Alarm";
                    symbolColor = defaultAlternatingColor;
                    break;
                case SPC_RULE_TEMPLATE12:
                    controlLimitType = SPC_GREATERTHAN_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.highAlarmStatus); //"High Alarm";
                    symbolColor = defaultHighAlarmColor;
                    break;
                case SPC_RULE_TEMPLATE13:
                    controlLimitType = SPC_LOWERTHAN_LIMIT;
                    alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lowAlarmStatus); //"Low Alarm";
                    symbolColor = defaultLowAlarmColor;
                    break;
            }
        }

        #endregion
        internal static int[,] GetControlRuleArray(int controlruleset)
        {
            // Returns the shared static table itself, so writes through SetRuleConstants change it
            // for every later SetRuleParameters call. An unrecognised set number yields
            // wecoRuleCalculationConstants.
            int[,] arry = wecoRuleCalculationConstants;
            switch (controlruleset)
            {
                case BASIC_RULES:
                    arry = basicSPCRuleCalculationConstants;
                    break;
                case WECO_RULES:
                    arry = wecoRuleCalculationConstants;
                    break;
                case WECOANDSUPP_RULES:
                    arry = wecowSupRuleCalculationConstants;
                    break;
                case NELSON_RULES:
                    arry = nelsonRuleCalculationConstants;
                    break;
                case AIAG_RULES:
                    arry = aiagRuleCalculationConstants;
                    break;
                case JURAN_RULES:
                    arry = juranRuleCalculationConstants;
                    break;
                case HUGHES_RULES:
                    arry = hughesRuleCalculationConstants;
                    break;
                case GITLOW_RULES:
                    arry = gitlowRuleCalculationConstants;
                    break;
                case DUNCAN_RULES:
                    arry = duncanRuleCalculationConstants;
                    break;
                case WESTGARD_RULES:
                    arry = westgardRuleCalculationConstants;
                    break;
            }
            return arry;
        }

        internal void SetRuleParameters(int ruleset, int rulenum)
        {
            // Copies one table row into the instance. Example, NELSON_RULES rule 7: M 9, N 9,
            // template 1 and sigma 0, after which the template makes it a low limit with the low
            // alarm color and status text. The rule number passes through ClampInt with the
            // table's last row as upper bound.
            ruleset = ChartSupport.ClampInt(ruleset, BASIC_RULES, WESTGARD_RULES);
            controlRuleSet = ruleset;
            int[,] arry = GetControlRuleArray(controlRuleSet);
            rulenum = ChartSupport.ClampInt(rulenum, 0, arry.GetLength(0) - 1);
            controlRuleNum = rulenum;
            alarmRule = controlRuleNum;
            numberValuesInCalculation = arry[controlRuleNum, 3];		// total samples
            numberValuesForRuleViolation = arry[controlRuleNum, 2];	// samples needed for violation
            spcRuleTemplate = arry[controlRuleNum, 1];		// assign rule template
            limitSigma = limitSigmaNum = arry[controlRuleNum, 4];	// assign number of sigma
            AssignLimitPropertiesBasedOnTemplate(spcRuleTemplate);
            // Templates without a sigma threshold set sigmaBasedLimit to false; other templates
            // leave it as it was.
            if (
             (spcRuleTemplate == SPC_RULE_TEMPLATE5) ||
              (spcRuleTemplate == SPC_RULE_TEMPLATE6) ||
               (spcRuleTemplate == SPC_RULE_TEMPLATE7) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE10) ||
            (spcRuleTemplate == SPC_RULE_TEMPLATE11) 
                )
            {
                sigmaBasedLimit = false;
            }
        }
        /***
         * The SetCustomRules is used to modify a rule and make it a custom rule
         */
        public void SetCustomRuleParameters(int valuesincalc, int numvaluesforruleviolation)
        {
            // Overrides the N and M chosen by the rule set; a later SetRuleParameters call through
            // AlarmRule, ControlRuleSet or ControlRuleNum restores the table values. M also
            // affects ComplexRuleTest and EvalEnteringPoint.
            numberValuesInCalculation = valuesincalc;
            numberValuesForRuleViolation = numvaluesforruleviolation;
        }

        // one rule SPC_WE_1 .. SPC_WE_8
        public int AlarmRule
        {
            get
            {
                return alarmRule;
            }
            set
            {
                // The value is treated as a row number in the current rule set, not as an index
                // into the SPC_WE_ arrays, and the whole row is reapplied.
                SetRuleParameters(controlRuleSet, value);
            }
        }
        // set if the constraint is a sigma based constraint
        public bool IsSigmaBasedLimit
        {
            get
            {
                return sigmaBasedLimit;
            }
            set
            {
                sigmaBasedLimit = value;
            }
        }

        // set control rule set
        /* NOTE:  this should only be called ONCE to initialize the object!!! */
        public int ControlRuleSet
        {
            get
            {
                return controlRuleSet;
            }
            set
            {
                // Reapplies the current rule number in the new set, which replaces template, N, M,
                // sigma, limit type and status text, and the color for templates that set one.
                SetRuleParameters(value, controlRuleNum);
            }
        }
        /* NOTE:  this should only be called ONCE to initialize the object!!! */
        public int ControlRuleNum
        {
            get
            {
                return controlRuleNum;
            }
            set
            {
                SetRuleParameters(controlRuleSet, value);
            }
        }
        public void SetControlRule(int ruleset, int rulenum)
        {
            SetRuleParameters(ruleset, rulenum);
        }
        public void SetControlRule(int ruleset, int rulenum, bool buildmessagestring, int chartpos)
        {
            SetRuleParameters(ruleset, rulenum);
            // The rule is applied before the strings are built, so the messages describe the new
            // rule.
            if (buildmessagestring)
                AlarmMessage = BuildViolationString(chartpos);
            if (buildmessagestring)
                ControlLimitText = BuildMessageString();
        }

        // this version for the control rule templates that are indexed differently from the recognized shewart rule sets 
        //  generally, to calculate control limits for alarms that are not part of a rule set
        // it is expected that an appropriate message will be assigned to the control limit for the value of n, s and x of the control rule template
        public void BuildTemplateStrings(int chartpos)
        {
            // Both strings come from the current template, N, M and sigma, so this call belongs
            // after those are set.
            AlarmMessage = BuildTemplateViolationString(chartpos);
            ControlLimitText = BuildMessageString();
        }

        // used to change the WECO rule constants
        public static void SetWERuleConstants(int rule, int numvaluesincalculation, int numvaluesforruleviolation)
        {
            // Changes N and M of an SPC_WE_ rule in the arrays used by SetRuleParameters(int) and
            // in the same row of wecoRuleCalculationConstants. Records already configured keep the
            // integers they copied.
            weNumberValuesInCalculationConstants[rule] = numvaluesincalculation;
            weNumberValuesForRuleViolationConstants[rule] = numvaluesforruleviolation;
            SetRuleConstants(WECO_RULES, rule, numvaluesincalculation, numvaluesforruleviolation);
        }
        public static void SetRuleConstants(int ruleset, int rule, int numvaluesincalculation, int numvaluesforruleviolation)
        {
            // Column 2 takes the violation count and column 3 the window. Example:
            // SetRuleConstants(NELSON_RULES, 7, 8, 8) turns rule 7 into 8 of 8. An unrecognised
            // ruleset writes to wecoRuleCalculationConstants through GetControlRuleArray's
            // default.
            int[,] arry = GetControlRuleArray(ruleset);
            arry[rule, 2] = numvaluesforruleviolation;
            arry[rule, 3] = numvaluesincalculation;
        }

        // for SPC_LOWERTHAN_LIMIT or SPC_GREATERTHAN_LIMIT --- high or low comparison to control limit
        // if true (default) then >= or <=, if false, then > or <
        public bool ComparisonOperator
        {
            get { return comparisonOperator; }
            set { comparisonOperator = value; }
        }

        public int SpcRuleTemplate
        {
            get { return spcRuleTemplate; }
            set { spcRuleTemplate = value; }
        }
        public static Color DefaultHighAlarmColor
        {
            get { return defaultHighAlarmColor; }
            set { defaultHighAlarmColor = value; }
        }
        public static Color DefaultLowAlarmColor
        {
            get { return defaultLowAlarmColor; }
            set { defaultLowAlarmColor = value; }
        }
        public static Color DefaultTargetColor
        {
            get { return defaultTargetColor; }
            set { defaultTargetColor = value; }
        }
        public static Color DefaultTrendingColor
        {
            get { return defaultTrendingColor; }
            set { defaultTrendingColor = value; }
        }
        public static Color DefaultStratificationColor
        {
            get { return defaultStratificationColor; }
            set { defaultStratificationColor = value; }
        }
        public static Color DefaultAlternatingColor
        {
            get { return defaultAlternatingColor; }
            set { defaultAlternatingColor = value; }
        }

        // set true if last point is the first point entering the violation state, if false, then any point other than the initial point in an alarm state also shows a control rule violation (seems more sensitive)
        public static bool ControlRuleEnteringPointTest
        {
            // Shared by all records and read at evaluation time, so a change affects existing
            // records immediately.
            get { return controlRuleEnteringPointTest; }
            set { controlRuleEnteringPointTest = value; }
        }
        public bool AltNofMRule
        {
            // Only ProcessNofMXSigma reads it.
            get { return altNofMRule; }
            set { altNofMRule = value; }
        }
        public static bool DefaultAltNofMRule
        {
            get { return defaultAltNofMRule; }
            set { defaultAltNofMRule = value; }
        }
        public SPCControlLimitRecord MirroredControlLimit
        {
            // When set, the two-sided, band and alternating evaluators take the low side from this
            // record's limit history instead of reflecting about centerlineValue, except the
            // leave-one-out branch of ProcessNofMWithinXSigma.
            get { return mirroredControlLimit; }
            set { mirroredControlLimit = value; }
        }
        public IntArray RecenterList
        {
            // The setter stores the given list itself; CalcAdjNumToEvaluate reads its entries as
            // sample indices where the centerline changed.
            get { return recenterList; }
            set { recenterList = value; }
        }
    
    }
}
