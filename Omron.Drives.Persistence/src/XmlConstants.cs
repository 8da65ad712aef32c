namespace Omron.Drives.Persistence
{
    /// <summary>
    /// Constant definitions for xml file actions
    /// </summary>
    public static class XmlConstants
    {
        #region Constants
        //// xml file related constants for review save and load functionality

        // Constants for DataParameter.xml & DataTraceHistory.xml

        /// <summary>
        /// Parameter Node
        /// </summary>
        public const string ParameterNodeName = "Parameter";

        /// <summary>
        /// Review Node
        /// </summary>
        public const string ReviewNodeName = "Review";

        /// <summary>
        /// Attribure for Type
        /// </summary>
        public const string TypeAttribute = "Type";

        /// <summary>
        /// History Node
        /// </summary>
        public const string HistoryNodeName = "History";

        /// <summary>
        /// Attribue for Trace History ID
        /// </summary>
        public const string TraceHistoryIdAttribute = "TraceHistoryId";

        // Constants for DataTrace.xml & DataTraceHistory.xml

        /// <summary>
        /// Trace Node Name
        /// </summary>
        public const string TraceNodeName = "Trace";

        /// <summary>
        /// Attribute for Index
        /// </summary>
        public const string IndexAttribute = "Index";

        /// <summary>
        /// Attribute for Value
        /// </summary>
        public const string ValueAttribute = "Value";

        // Constants for DataTraceStyle.xml

        /// <summary>
        /// X Axis Node
        /// </summary>
        public const string XAxisNodeName = "XAXISELEMENT";

        /// <summary>
        /// YAxis Node
        /// </summary>
        public const string YAxisNodeName = "YAxis";

        /// <summary>
        /// TraceInfo Collection Node
        /// </summary>
        public const string TraceInfoCollectionNodeName = "TraceInfoCollection";

        /// <summary>
        /// TracePoint Collection Node
        /// </summary>
        public const string TracePointCollectionNodeName = "TracePointCollection";

        /// <summary>
        /// Traces Style Node
        /// </summary>
        public const string TracesStyleNodeName = "TracesStyle";

        /// <summary>
        /// History Collection Node
        /// </summary>
        public const string HistoryCollectionNodeName = "HistoryCollection";

        /// <summary>
        /// Trace Style Collection Node
        /// </summary>
        public const string TraceStyleCollectionNodeName = "TraceStyleCollection";

        /// <summary>
        /// TraceInfo Node
        /// </summary>
        public const string TraceInfoNodeName = "TraceInfo";

        /// <summary>
        /// YAxis Item Node
        /// </summary>
        public const string YAxisItemNodeName = "YAxisItem";

        /// <summary>
        /// Trace Info Parameter Index attribute
        /// </summary>
        public const string TraceInfoParameterIndexAttribute = "TraceInfoParameterIndex";

        /// <summary>
        /// Parameter Value Attribute
        /// </summary>
        public const string ParameterValueAttribute = "ParameterValue";

        /// <summary>
        /// Color Attribute
        /// </summary>
        public const string ColorAttribute = "Color";

        /// <summary>
        /// Line Style Attribute
        /// </summary>
        public const string LineStyleAttribute = "LineStyle";

        /// <summary>
        /// Line Width Attribute
        /// </summary>
        public const string LineWidthAttribute = "LineWidth";

        /// <summary>
        /// Point Style Attribute
        /// </summary>
        public const string PointStyleAttribute = "PointStyle";

        /// <summary>
        /// Is Selected Attribute
        /// </summary>
        public const string IsSelectedAttribute = "IsSelected";

        /// <summary>
        /// Is SelectedLeft Attribute
        /// </summary>
        public const string IsSelectedLeftAttribute = "IsSelectedLeft";

        /// <summary>
        /// Is SelectedRight Attribute
        /// </summary>
        public const string IsSelectedRightAttribute = "IsSelectedRight";       

        /// <summary>
        /// Offset Minimum Attribute
        /// </summary>
        public const string OffsetMinimumAttribute = "OffsetMinimum";

        /// <summary>
        /// Offset Maximum Attribute
        /// </summary>
        public const string OffsetMaximumAttribute = "OffsetMaximum";

        /// <summary>
        /// Offset Default Attribute
        /// </summary>
        public const string OffsetDefaultAttribute = "OffsetDefault";

        /// <summary>
        /// Offset Attribute
        /// </summary>
        public const string OffsetAttribute = "Offset";

        /// <summary>
        /// Scale Minimum Attribute
        /// </summary>
        public const string ScaleMinimumAttribute = "ScaleMinimum";

        /// <summary>
        /// Scale Maximum Attribute
        /// </summary>
        public const string ScaleMaximumAttribute = "ScaleMaximum";

        /// <summary>
        /// Scale Default Attribute
        /// </summary>
        public const string ScaleDefaultAttribute = "ScaleDefault";

        /// <summary>
        /// Scale Attribute
        /// </summary>
        public const string ScaleAttribute = "Scale";

        /// <summary>
        /// Trace Style Item Node
        /// </summary>
        public const string TraceStyleItemNodeName = "TraceStyleItem";

        /// <summary>
        /// Parameter Index
        /// </summary>
        public const string ParameterIndexNodeName = "ParameterIndex";

        /// <summary>
        /// Device Node
        /// </summary>
        public const string DeviceNodeName = "Device";

        /// <summary>
        /// Device Info Node
        /// </summary>
        public const string DeviceInfoNodeName = "DeviceInfo";

        /// <summary>
        /// Device Family
        /// </summary>
        public const string DeviceFamilyAttribute = "Family";

        /// <summary>
        /// Device Model Name Node
        /// </summary>
        public const string DeviceModelNameNodeName = "ModelName";

        /// <summary>
        /// Parameter Collection Node
        /// </summary>
        public const string ParameterCollectionNodeName = "ParameterCollection";

        /// <summary>
        /// Style Configuration Node
        /// </summary>
        public const string StyleConfigurationNodeName = "StyleConfiguration";

        // HistoryDescription
        /// <summary>
        /// History Description Node
        /// </summary>
        public const string HistoryDescription = "Description";
        #endregion
    }
}
