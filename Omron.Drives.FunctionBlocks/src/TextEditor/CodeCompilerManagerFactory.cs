namespace Omron.Drives.FunctionBlocks.TextEditor
{
    using System.Diagnostics.CodeAnalysis;
    using Omron.Common.DataModel;
    using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;

    /// <summary>
    /// <para>This class is to factory create the CodeCompilerManager.</para>
    /// <para>Class: CodeCompilerManagerFactory.</para>
    /// </summary>
    public static class CodeCompilerManagerFactory
    {
        /// <summary>
        /// Create an instance of a ICACompilationManager.
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>The ICACompilationManager created</returns>
        public static ICACompilationManager Create(ICADevice device)
        {
          // The series string is matched exactly and with case sensitivity. A series name that is
          // not listed, or spelled differently, falls through to null.
          string driveType = device.Connection.Firmware.Model.Family.Series;
          switch (driveType)
          {
            case "MX2":
            case "3G3MX2":
            case "RX":
            case "3G3RX":
            case "3G3LX":
              return new EzSQCompilerManager(device);
            default:
              // Callers must handle null, which means the series has no program compiler.
              return null;
          }
        }
    }
}
