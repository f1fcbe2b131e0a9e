/*
 * Maps each SPCStringEnum key to a fixed English text through one switch in GetString. The chart
 * classes use it to ask for labels, alarm names and rule set names by key instead of holding the
 * literals themselves. The keys from chartFont to defaultPpk are numbered 0 to 35 in declaration
 * order. The rule set keys restart at 75 with explicit values. Nothing is cached or shared; each
 * call only selects a constant string.
 */
namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Texts the chart classes show (labels, alarm states, rule descriptions, default capability
    /// names), looked up by SPCStringEnum.
    /// </summary>
    public static class SPCChartStrings
    {
        /// <summary>
        /// Keys of the chart texts. SPCControlLimitRecord.BuildViolationString reads the rule set
        /// names as basicRules (75) + rule set number, so basicRules to westgardRules must
        /// keep the values 75 to 84, in the order of SPCControlLimitRecord.BASIC_RULES (0) to
        /// WESTGARD_RULES (9).
        /// </summary>
        public enum SPCStringEnum
        {
            /// <summary>
            /// Each key after chartFont takes the previous value plus one, so inserting a key here
            /// renumbers the keys below it up to defaultPpk but never the rule set keys. Keys added
            /// here must stay below 75, or one would share its value with basicRules and the two
            /// case labels in GetString would clash.
            /// </summary>
            chartFont = 0,
            shortStringYes,
            shortStringNo,
            primarychart,
            secondarychart,
            target,
            centerline,
            ucl,
            lcl,
            sigma,
            sigmaShort,
            rule,
            violation,
            lessthan,
            greaterthan,
            outside,
            within,
            increasing,
            decreasing,
            trending,
            alternating,
            /// <summary>
            /// InitControlLimits joins the chart name, a space and one of these texts, e.g.
            /// primarychart and lowAlarmStatus give "Primary Chart Low Alarm".
            /// </summary>
            lowAlarmStatus,
            highAlarmStatus,
            beyondAlarmStatus,
            trendingAlarmStatus,
            stratificationAlarmStatus,
            oscillationAlarmStatus,
            /// <summary>
            /// These keys are the default capability descriptions, one per index name from Cp to
            /// Ppk.
            /// </summary>
            defaultCp,
            defaultCpl,
            defaultCpu,
            defaultCpk,
            defaultCpm,
            defaultPp,
            defaultPl,
            defaultPu,
            defaultPpk,

            // Rule set names: 75 + SPCControlLimitRecord.BASIC_RULES ... WESTGARD_RULES.
            basicRules = 75,
            /// <summary>
            /// Each rule set key is basicRules plus the rule set number, so the values must stay
            /// consecutive with no gaps.
            /// </summary>
            wecoRules = 76,
            wecoAndSuppRules = 77,
            nelsonRules = 78,
            aiagRules = 79,
            juranRules = 80,
            hughesRules = 81,
            gitlowRules = 82,
            duncanRules = 83,
            westgardRules = 84
        }

        /// <summary>
        /// Returns the text for a key; a number that names no key gives an empty string.
        /// </summary>
        public static string GetString(SPCStringEnum stringId)
        {
            // Every declared key has its own case. The default branch is reached only by an
            // integer cast to the enum outside the declared values, e.g. (SPCStringEnum)40, which
            // falls in the gap between 35 and 75 and returns an empty string.
            switch (stringId)
            {
                // This key returns a font family name rather than a caption.
                case SPCStringEnum.chartFont: return "Microsoft Sans Serif";
                case SPCStringEnum.shortStringYes: return "Yes";
                case SPCStringEnum.shortStringNo: return "No";
                case SPCStringEnum.primarychart: return "Primary Chart";
                case SPCStringEnum.secondarychart: return "Secondary Chart";
                case SPCStringEnum.target: return "Target";
                case SPCStringEnum.centerline: return "Centerline";
                case SPCStringEnum.ucl: return "UCL";
                case SPCStringEnum.lcl: return "LCL";
                case SPCStringEnum.sigma: return "Sigma";
                case SPCStringEnum.sigmaShort: return "Sig";
                case SPCStringEnum.rule: return "Rule";
                case SPCStringEnum.violation: return "Violation";
                case SPCStringEnum.lessthan: return "less than";
                case SPCStringEnum.greaterthan: return "greater than";
                case SPCStringEnum.outside: return "outside";
                case SPCStringEnum.within: return "within";
                case SPCStringEnum.increasing: return "increasing";
                case SPCStringEnum.decreasing: return "decreasing";
                case SPCStringEnum.trending: return "trending";
                case SPCStringEnum.alternating: return "alternating";
                case SPCStringEnum.lowAlarmStatus: return "Low Alarm";
                case SPCStringEnum.highAlarmStatus: return "High Alarm";
                case SPCStringEnum.beyondAlarmStatus: return "Beyond Alarm";
                case SPCStringEnum.trendingAlarmStatus: return "Trending Alarm";
                case SPCStringEnum.stratificationAlarmStatus: return "Stratification Alarm";
                // The oscillation key gives the text "Alternating Alarm", not a text built from
                // its own name.
                case SPCStringEnum.oscillationAlarmStatus: return "Alternating Alarm";
                case SPCStringEnum.defaultCp: return "Cp";
                case SPCStringEnum.defaultCpl: return "Cpl";
                case SPCStringEnum.defaultCpu: return "Cpu";
                case SPCStringEnum.defaultCpk: return "Cpk";
                case SPCStringEnum.defaultCpm: return "Cpm";
                case SPCStringEnum.defaultPp: return "Pp";
                case SPCStringEnum.defaultPl: return "Pl";
                case SPCStringEnum.defaultPu: return "Pu";
                case SPCStringEnum.defaultPpk: return "Ppk";
                // For rule set number r the text comes from key 75 + r, e.g. r = 3 gives key 78
                // and "Nelson Rules".
                case SPCStringEnum.basicRules: return "Basic Rules";
                case SPCStringEnum.wecoRules: return "WECO Rules";
                case SPCStringEnum.wecoAndSuppRules: return "WECO and Supplemental Rules";
                case SPCStringEnum.nelsonRules: return "Nelson Rules";
                case SPCStringEnum.aiagRules: return "AIAG Rules";
                case SPCStringEnum.juranRules: return "Juran Rules";
                case SPCStringEnum.hughesRules: return "Hughes Rules";
                case SPCStringEnum.gitlowRules: return "Gitlow Rules";
                case SPCStringEnum.duncanRules: return "Duncan Rules";
                case SPCStringEnum.westgardRules: return "Westgard Rules";
                default: return "";
            }
        }
    }
}
