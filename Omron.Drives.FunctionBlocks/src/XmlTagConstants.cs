namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// This class contains the defined XML constant elements used for serialization and desarialization of CX
    /// Drive programming xml file
    /// </summary>
    public static class XmlTagConstants
    {
        /// <summary>
        /// Xml Namespace
        /// </summary>
        public const string XmlNs = "http://www.drivetools.example/CXDrive/DriveProgramFormat.xsd";

        /// <summary>
        /// Xml Namespace Prefix
        /// </summary>
        public const string XmlNsPrefix = "cxdr";

        /// <summary>
        /// Program xml tag
        /// </summary>
        public const string Program = "Program";

        /// <summary>
        /// Header xml tag
        /// </summary>
        public const string Header = "Header";

        /// <summary>
        /// Serialized xml property name storing version
        /// </summary>
        public const string XsdVersion = "Version";

        /// <summary>
        /// Serialized xml property name storing DateTime created
        /// </summary>
        public const string DateCreated = "Created";

        /// <summary>
        /// Serialized xml property name storing unique identifier
        /// </summary>
        public const string Identifier = "ID";

        /// <summary>
        /// Serialized xml property name storing encrypted password
        /// </summary>
        public const string Password = "Password";

        /// <summary>
        /// Serialized xml property name storing program number
        /// </summary>
        public const string ProgramNumber = "ProgramNumber";

        /// <summary>
        /// Serialized xml property name storing product name
        /// </summary>
        public const string ProductName = "Product";

        /// <summary>
        /// Serialized xml property name storing product version
        /// </summary>
        public const string ProductVersion = "ProductVersion";

        /// <summary>
        /// Serialized xml property name storing drive model
        /// </summary>
        public const string DriveModel = "Model";

        /// <summary>
        /// Serialized xml property name storing drive firmware
        /// </summary>
        public const string DriveFirmware = "Firmware";

        /// <summary>
        /// Serialized xml property name storing module
        /// </summary>
        public const string Module = "Module";

        /// <summary>
        /// Serialized xml property name storing program compiled
        /// </summary>
        public const string ProgramCompiled = "Compiled";

        /// <summary>
        /// Serialized xml property name storing program raw data
        /// </summary>
        public const string ProgramRawData = "RawData";

        /// <summary>
        /// Serialized xml property name storing program parameter list
        /// </summary>
        public const string ProgramParameterList = "Parameters";

        /// <summary>
        /// Serialized xml property name storing program parameter
        /// </summary>
        public const string ProgramParameter = "Parameter";

        /// <summary>
        /// Serialized xml property name storing program parameter index
        /// </summary>
        public const string ProgramParameterIndex = "Index";

        /// <summary>
        /// Serialized xml property name storing program editor
        /// </summary>
        public const string ProgramEditor = "Editor";

        /// <summary>
        /// Serialized xml property name storing program flowchart editor
        /// </summary>
        public const string FlowchartEditor = "FlowchartEditor";

        /// <summary>
        /// Serialized xml property name storing program text editor
        /// </summary>
        public const string TextEditor = "TextEditor";

        /// <summary>
        /// Serialized xml property name storing program unit name
        /// </summary>
        public const string ProgramUnitName = "Name";

        /// <summary>
        /// Serialized xml property name storing program unit number
        /// </summary>
        public const string ProgramUnitNumber = "UnitNumber";

        /// <summary>
        /// Serialized xml property name storing program parent unit number
        /// </summary>
        public const string ProgramUnitParentUnitNumber = "ParentUnitNumber";

        /// <summary>
        /// Serialized xml property name storing program is subroutine flag
        /// </summary>
        public const string ProgramUnitIsSubroutine = "IsSubroutine";

        /// <summary>
        /// Serialized xml property name storing flowchart diagram
        /// </summary>
        public const string FlowchartDiagram = "FlowchartXmlDiagram";

        /// <summary>
        /// Boolean value to tell if the unit is encrypted
        /// </summary>
        public const string Encrypted = "Encrypted";

        /// <summary>
        /// Boolean value to tell if the unit, containing no code.
        /// </summary>
        public const string IsEmpty = "IsEmpty";
    }
}
