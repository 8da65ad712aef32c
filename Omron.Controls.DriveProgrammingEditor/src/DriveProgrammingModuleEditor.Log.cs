/*
 * Part of the module editor control that defines the element and attribute names used in the
 * editor's saved XML program format, along with its logging helpers. LogBlock turns a program
 * block into a single text line and writes it to the module's logger. LogException resets the
 * cursor and records an error. The two compilation helpers show or clear results held by the
 * logger, and ClearCompilationResults also empties the editor's own result list. Each helper
 * except LogBlock does nothing on the logger when Logger is null.
 */
using ICSharpCode.AvalonEdit;
using Microsoft.Win32;
using Omron.Common.DataModel;
using Omron.Controls.Flowchart;
using Omron.Controls.TextEditor;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Schema;
using System.Windows.Markup;

namespace Omron.Controls.DriveProgrammingEditor
{
    /// <summary>
    /// This class holds the ModuleEditor user control 
    /// </summary>
    public partial class DriveProgrammingModuleEditor : UserControl, IDisposable, INotifyPropertyChanged
    {
        #region XmlTagConstans

        /// <summary>
        /// Names for the XML elements and attributes that store the editor's options, its flowchart
        /// or text editor content, and program unit identity.
        /// </summary>
        internal static class XmlTagConstants
        {
            /// <summary>
            /// Holds a complete namespace attribute, quotes included, so it can be inserted into
            /// markup text as-is.
            /// </summary>
            public const string XmlNs = @"xmlns=""http://www.omron.com/CXDrive/DriveProgramFormat.xsd""";

            // Editor Element
            public const string ProgramEditor = "Editor";

            // Editor Options Element and  its elements
            public const string EditorOptions = "Options";
            public const string EditorCultureOption = "Culture";
            public const string EditorDetailLevelOption = "DetailLevel";
            public const string EditorDiagramFlowOption = "DiagramFlow";
            public const string EditorSelectedBlockOption = "SelectedBlock";
            public const string EditorStartBlockOption = "StartBlock";
            public const string EditorMinBlockNumberOption = "MinBlockNumber";
            public const string EditorMaxBlockNumberOption = "MaxBlockNumber";
            public const string EditorEncrypted = "Encrypted";

            // Flowchart Element
            public const string FlowchartEditor = "FlowchartEditor";
            /// <summary>
            /// A composite format string that produces only the opening tag; its four placeholders
            /// take the name, unit number, parent unit number and subroutine flag, in that order.
            /// </summary>
            public const string FlowchartEditorMask = "<FlowchartEditor Name=\"{0}\" UnitNumber=\"{1}\" ParentUnitNumber=\"{2}\" IsSubroutine=\"{3}\">";

            // TextEditor Element
            public const string TextEditor = "TextEditor";

            // TextEditor Element and its attribute
            public const string TextEditorLanguage = "Language";
            public const string TextEditorCode = "Code";

            // Program Unti elements
            public const string ProgramUnitName = "Name";
            public const string ProgramUnitNumber = "UnitNumber";
            public const string ProgramUnitParentUnitNumber = "ParentUnitNumber";
            public const string ProgramUnitIsSubroutine = "IsSubroutine";


            // Diagram element
            public const string FlowchartDiagram = "FlowchartXmlDiagram";
            public const string IsEmpty = "IsEmpty";
            
        }
        #endregion

        /// <summary>
        /// Because it is static, a lock taken on it is shared by every editor instance, not just
        /// this one.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Log the block information on the module's logger.
        /// </summary>
        /// <param name="block">Block to be logged.</param>
        private void LogBlock(ICABlock block)
        {
            // Blocks that are not atomic fall through to the else branch, which logs only their
            // name.
            var atomicBlock = block as ICAAtomicBlock;
            string text = string.Empty;

            if (atomicBlock != null)
            {
                // For example, block number 12 with descriptor name Move starts the line as "#12
                // Move" followed by a tab.
                text += "#" + atomicBlock.BlockNumber + " " + atomicBlock.Descriptor.Name;
                text += "\t";

                // The internal line number is written only when it is positive.
                if (atomicBlock.ProgramInternalLine > 0)
                {
                    text += "Line#";
                    text += atomicBlock.ProgramInternalLine;
                }

                if (atomicBlock.Arguments.Count > 0)
                {
                    // The cast returns the block's own argument list, so the sort below reorders
                    // that list in place and not a copy.
                    List<ICABlockArgument> l = atomicBlock.Arguments as List<ICABlockArgument>;
                    l.Sort((x, y) => x.Descriptor.Name.CompareTo(y.Descriptor.Name));
                    // Tracks whether an argument has been written yet; skipped label arguments
                    // leave it unchanged, so the ":" and tab go before the first argument actually
                    // written.
                    bool first = true;

                    foreach (ICABlockArgument arg in l)
                    {
                        if (arg.Descriptor.Type == BlockArgumentType.Label)
                        {
                            continue;
                        }
                        // With arguments A = 1 and B = 2 where B is custom, this appends ":\tA =
                        // 1, B = 2 (custom)".
                        if (first)
                        {
                            text += ":";
                            text += '\t';
                            first = false;
                        }
                        else
                        {
                            text += ", ";
                        }
                        text += arg.Descriptor.Name;
                        text += " = ";
                        text += arg.CurrentValue;
                        if (arg.IsCustomValue)
                        {
                            text += " (custom)";
                        }
                        if (!arg.Descriptor.Visible)
                        {
                            // Marks arguments whose descriptor is not visible.
                            text += " (h)";
                        }
                    }
                }
                // A label block's own label is not repeated here.
                if (!string.IsNullOrEmpty(atomicBlock.Label) && atomicBlock.Descriptor.Type != BlockType.Label )
                {
                    text += "\t" + "Label:[" + atomicBlock.Label + "]";
                }
            }
            else
            {
                text += block.Name;
            }

            // The logger's format flag is set only for this call and then returned to its previous
            // value.
            bool originalFormat = Logger.UseOriginalFormat;
            Logger.UseOriginalFormat = true;
            Logger.LogInfo("Program", text);
            Logger.UseOriginalFormat = originalFormat;
        }
        private void LogException(Exception e)
        {
            // Clears any cursor override, so a busy cursor does not stay after a failure.
            Mouse.OverrideCursor = null;
            // Log an unhandled exception into the current logger
            if (Logger != null)
            {
                // Only the exception message is logged, with no stack trace or inner exception.
                Logger.LogError(ComponentName, ". " + "Exception: " + e.Message);
            }
        }

        private void ShowCompilationResultsLog()
        {
            if(Logger != null)
            {
                if (Logger != null)
                {
                    Logger.ShowCompilationResults();
                }
            }
        }
        /// <summary>
        /// Clear compilation results from logger.
        /// </summary>
        private void ClearCompilationResults()
        {
            // The local result list and the logger's results are cleared separately, so either can
            // happen without the other.
            if (compilationResult != null && compilationResult.Count > 0)
            {
                compilationResult.Clear();
            }
            if (Logger != null)
            {
                Logger.ClearCompilationResults();
            }
        }
    }
}
