/*
 * Collects the enums and compile-time constants shared by the data trace controls: display
 * options, UI and button states, format strings, help indexes, serialization names, device
 * parameter keys, property names and action request names. It holds no logic. Because each member
 * is a const or an enum value, assemblies that reference it bake the value in when they are
 * compiled, so a changed value only reaches them once they are recompiled.
 */
namespace Omron.Controls.DataTrace
{
    /// <summary>
    /// NotSet is 0, the default of any enum field, so an Alignment that was never assigned reads as
    /// NotSet rather than as a real alignment.
    /// </summary>
    public enum Alignment
    {
        NotSet = 0,
        Left = 1,
        Right = 2,
        Center = 3,
    }
    /// <summary>
    /// Values are fixed from 0 to 3, so a cast to int or from int stays stable if members are
    /// reordered.
    /// </summary>
    public enum GraphPropertyElement
    {
        Background = 0,
        Foreground = 1,
        VerticalGrid = 2,
        HorizontalGrid = 3
    };
    /// <summary>
    /// Without explicit values the members number from 0 in declaration order (Round 0, Truncate 1,
    /// ToClosest 2, Ceil 3). Inserting or reordering members changes any stored or cast number.
    /// </summary>
    public enum RoundMethod
    {
        Round,
        Truncate,
        ToClosest,
        Ceil
    };
    /// <summary>
    /// Numbered implicitly from 0, so Points is the default value and reordering changes the
    /// numbers of the later members.
    /// </summary>
    public enum VisualStyles
    {
        Points,
        Dots,
        Line,
        DoubleDots,
        Lines
    };
    /// <summary>
    /// Implicit numbering makes Relative (0) the default for an unassigned field.
    /// </summary>
    public enum AxisDisplayType
    {
        Relative,
        Absolute,
        Logarithmic,
        AbsoluteRelative
    };
    public enum TabCtrlConfig
    {
        Show,
        Hide,
        Enable,
        Disable,
        Select
    }
    /// <summary>
    /// Declaration order places each transitional state (Expanding, Collapsing) between the two
    /// resting states (Collapsed, Expanded).
    /// </summary>
    public enum SplitterState
    {
        Collapsed,
        Expanding,
        Expanded,
        Collapsing
    }
    public static class ControlConstants
    {
        /// <summary>
        /// This is literal placeholder text with no format items, so passing it to string.Format
        /// returns it unchanged.
        /// </summary>
        public const string EmptyStringFormat = "--";
        /// <summary>
        /// Composite format with two items: string.Format with "A" and "B" yields "A B".
        /// </summary>
        public const string HistoryDescriptionFormat = "{0} {1}";
        /// <summary>
        /// With "A" and "B" as arguments this yields "A - B".
        /// </summary>
        public const string AxisDisplayFormat = "{0} - {1}";

        #region HelpIndexes

        public const int HelpIndexTraceReview = 504;
        public const int HelpIndexDataTrace = 514;
        public const int HelpIndexFft = 534;
        public const int HelpIndexMonitoring = 36;

        #endregion

        /// <summary>
        /// Default History Collection
        /// </summary>
        public const int DefaultHistoryCollection = 0;

        #region "<property name>" for serialization and base64 encoding/decoding Member variables

        /// <summary>
        /// Each constant name differs in letter case from its string value, for example
        /// Horizontalgridlines holds "HorizontalGridLines". Any lookup must use the constant, not
        /// the member name. If saved data is keyed by these strings, changing a value stops older
        /// data from matching.
        /// </summary>
        public const string Horizontalgridlines = "HorizontalGridLines";
        public const string Horizontalgridcolor = "HorizontalGridColor";
        public const string Verticalgridlines = "VerticalGridLines";
        public const string Verticalgridcolor = "VerticalGridColor";
        public const string Plotareabackgroundcolor = "PlotAreaBackgroundColor";
        public const string Plotareaforegroundcolor = "PlotAreaForegroundColor";

        public const string Font = "Font";
        public const string Borderstyle = "BorderStyle";
        public const string Padding = "Padding";
        public const string SaveParameters = "SaveParameters";

        public const string AllowColumnMovePropertyName = "AllowColumnMove";
        public const string Columnautowidth = "ColumnAutoWidth";
        public const string Forecolor = "ForeColor";
        public const string Readonlybackgroundcolor = "ReadOnlyBackgroundColor";
        public const string Readonlyforegroundcolor = "ReadOnlyForegroundColor";
        public const string Righttoleft = "RightToLeft";
        public const string Showrocursorsshortcutkey = "ShowROCursorsShortcutKey";

        /// <summary>
        /// These node names are all lower-case, unlike the property names above. String comparisons
        /// that are case-sensitive must keep this casing.
        /// </summary>
        public const string ColorNodeName = "color";
        public const string LineStyleNodeName = "lineStyle";
        public const string PointStyleNodeName = "pointStyle";
        public const string WidthNodeName = "width";

        public const string ConfigNodeName = "config";
        public const string Cursor1Name = "C1";
        public const string Cursor2Name = "C2";

        #endregion
    }

    /// <summary>
    /// Internal and numbered explicitly from 0 to 9, so Disabled is the default value and each
    /// state's number stays fixed if members move.
    /// </summary>
    internal enum OperationButtonState
    {
        Disabled = 0,
        Init = 1,
        Run = 2,
        Stop = 3,
        FinishedOk = 4,
        Offline = 5,
        Online = 6,
        SaveOff = 7,
        SaveOn = 8,
        Review = 9
    }

    /// <summary>
    /// Every member is a string key except Const1000, which is the integer 1000.
    /// </summary>
    public static class ParameterConstants
    {
        public const string Amplitude = "FFT_AMPLITUDE";

        public const string BPPrecisionIndex = "Pn02";
        public const int Const1000 = 1000;
        public const string CyclecIndex = "CYCLEC";
        public const string DataSizeIndex = "DTRACE_DATA_SIZE";
        public const string Gain = "FFTMON1";
        public const string GainHistoryRole = "FFT_GAINREF";
        public const string GainRole = "FFT_GAIN";

        public const string MaxPointsIndex = "DTRACE_MAX_P";
        public const string MonitoringRole = "MONITORINGS";

        public const string Offset = "FFT_OFFSET";
        public const string Phase = "FFTMON2";
        public const string PhaseHistoryRole = "FFT_PHASEREF";
        public const string PhaseRole = "FFT_PHASE";
        public const string RefGainIndex = "FFTMON3";
        public const string RefPhaseIndex = "FFTMON4";
        public const string RoleGOutputSignal = "DTRACEG_OUTPUTSIGNAL";
        public const string RoleTraceCanBeOutput = "DTRACET_CANBEOUTPUTSIGNAL";
        public const string SamplingDistIndex = "SMPDIST";
        public const string SamplingIndex = "SMPTMS";
        public const string SamplingInterval = "DTRACEG_SAMPLING";
        public const string SamplingIntervalTune = "DTRACE_SAMPLING_TUNE_VAL";
        public const string SamplingRateRole = "FFT_SAMPLINGRATE";
        public const string Smoothing = "FFT_SMOOTHING";
        public const string Trigger1Filter = "TRG1_FILTER";
        public const string Trigger2Edge = "TRG2C1EDGE";
        public const string Trigger2Filter = "TRG2_FILTER";
        public const string Trigger2Level = "TRG2C2";
        public const string Trigger2LevelIO = "TRG2C2IO";
        public const string Trigger2Selection = "TRG2C1SEL";
        public const string Trigger2Slope = "TRG2SLOPE";
        public const string TriggerAdd = "TRGADD";
        public const string TriggerCombination = "TRGCOMBINATION";
        public const string TriggerEdge = "TRGC1EDGE";
        public const string TriggerLevel = "TRGC2";
        public const string TriggerLevelIO = "TRGC2IO";
        public const string TriggerMonCombination = "MONTRGCOMBO";
        public const string TriggerMonEdgeA = "MONTRGAEDGE";
        public const string TriggerMonEdgeB = "MONTRGBEDGE";
        public const string TriggerMonLevelA = "MONTRGALVL";
        public const string TriggerMonLevelB = "MONTRGBLVL";
        public const string TriggerMonSelectionA = "MONTRGASEL";
        public const string TriggerMonSelectionB = "MONTRGBSEL";
        public const string TriggerMonitoring = "TRGMONITORING";
        public const string TriggerMultiple = "TRGMULTITRIGGEROP";
        public const string TriggerOnOff = "TRGONOFF";
        public const string TriggerPosition = "TRGPOS";
        public const string TriggerPtrgNo = "PTRGNO";
        public const string TriggerSelection = "TRGC1SEL";
        public const string TriggerSlope = "TRGSLOPE";

        public const string DTControlParameterRole = "DTRACETVAL";

        public const string DTRACETRG = "DTRACETRG";

        public const string DTRACECTRL = "DTRACECTRL";

        public const string HIGHPRE = "HIGHPRE";
        public const string DTraceGTrgMulti = "DTRACEG_TRGMULTI";
        public const string DtracegTrgpos = "DTRACEG_TRGPOS";
        public const string DtracegTrgset = "DTRACEG_TRGSET";
        public const string DtracegTrglevel = "DTRACEG_TRGLEVEL";
        public const string DtracegTrgfilter = "DTRACEG_TRGFILTER";
        public const string DtracegTrgslope = "DTRACEG_TRGSLOPE";
        public const string DTRACEDATASIZE = "DTRACEDATASIZE";
        public const string LOWPRE = "LOWPRE";
        public const string MONTRG = "MONTRG";
    }

    /// <summary>
    /// Several values differ from their member names: HorizontalCursors is "HorizontalCursor",
    /// VerticalCursors is "VerticalCursor", ReferenceTraces is "Reference" and RequiresSave is
    /// "RequireSave". Code that compares property names must use these constants rather than
    /// nameof.
    /// </summary>
    public static class PropertiesConstants
    {
        public const string Cursors = "Cursors";
        public const string CutoffPoint = "CutoffPoint";
        public const string HorizontalCursors = "HorizontalCursor";
        public const string ParallelCursors = "ParallelCursors";
        public const string ReferenceTraces = "Reference";
        public const string RequiresSave = "RequireSave";
        public const string ReviewOperations = "ReviewOperations";
        public const string TriggerPoint = "TriggerPoint";
        public const string VerticalCursors = "VerticalCursor";
        public const string StartButton = "StartButton";

    }

    /// <summary>
    /// Each value equals its member name, so nameof on a member yields the same string.
    /// </summary>
    public static class DataTraceActionRequestConstant
    {
        public const string ShowHelp = "ShowHelp";
        public const string ShowMonitoringOptions = "ShowMonitoringOptions";

    }
}
