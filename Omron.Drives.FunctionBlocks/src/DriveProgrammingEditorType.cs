namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Defines the drive programming editors types
    /// </summary>
    public enum DriveProgrammingEditorType
    {
        /// <summary>
        /// Text editor
        /// </summary>
        TextEditor,

        /// <summary>
        /// Flow chart editor
        /// </summary>
        FlowchartEditor
    }
}
