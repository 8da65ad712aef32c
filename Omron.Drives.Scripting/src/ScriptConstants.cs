/*
 * Holds the fixed names and text shared by the script components. Generated Visual Basic source is
 * wrapped between ScriptStart and ScriptEnd, which place all rule code inside the class
 * ValidationRule inside the module DynamicScriptModule.
 */
using System;

namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Represents a set of script constants that must be used by all script component.
    /// </summary>
    internal static class ScriptConstants
    {
        /// <summary>
        /// Built on each read with the platform newline. It ends after the Class line, so rule text
        /// appended next lands inside the class.
        /// </summary>
        public static String ScriptStart
        {
            get
            {
                return "Imports System" + Environment.NewLine
                       + "Imports Microsoft.VisualBasic" + Environment.NewLine
                       + "Imports Omron.Drives.Scripting" + Environment.NewLine
                       + "Imports System.Diagnostics" + Environment.NewLine
                       + "Module " + ScriptConstants.ModuleName + Environment.NewLine
                       + @"<Serializable()> "
                       + "Class " + ScriptConstants.ClassName + Environment.NewLine;
            }
        }

        public static String ScriptEnd
        {
            get
            {
                // Starts with a newline so the closing lines never join the last rule line.
                return Environment.NewLine
                       + "End Class" + Environment.NewLine
                       + "End Module" + Environment.NewLine;
            }
        }

        public const String ScriptAssemblyName = "Omron.Drives.Scripting.dll";
        /// <summary>
        /// VALIDATE_ plus a converted index names each rule's Sub, and m_ plus a converted index
        /// names the field holding that parameter. ScriptPreprocessor also writes several of these
        /// as literal strings, so changing a constant here does not change those copies.
        /// </summary>
        public const String ValidatePrefix = "VALIDATE_";
        public const String ParameterPrefix = "m_";
        public const String LocalParameterPrefix = "_";
        public const String ResetToDefaults = "RESETTODEFAULTS";
        public const String StartupRuleName = "STARTUP";
        public const String ParameterType = "IScriptParameter";
        public const String LocalParameterType = "LocalScriptParameter";
        public const String InterceptorType = "IScriptInterceptor";
        public const String InterceptorVariableName = "__INTERCEPTOR";
        public const String ModuleName = "DynamicScriptModule";
        public const String ClassName = "ValidationRule";
        public const String ParameterManagerVariable = "m_ParameterManager";
    }
}
