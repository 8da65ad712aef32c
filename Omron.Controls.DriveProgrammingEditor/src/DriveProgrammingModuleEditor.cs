/*
 * Turns the editor's tabs, which are flowchart and text program units, into an XML "Editor"
 * fragment and rebuilds them from one, and handles several tab actions: renaming, showing, hiding,
 * adding subroutines and changing the program number. Serialize and Deserialize wrap the private
 * SaveXml and LoadXml with in-memory streams and log any exception instead of passing it on.
 * SaveXml writes an Options block and then each editor's XML as raw text. LoadXml clears the tabs,
 * applies defaults and options, parses every editor node, and only then creates tabs, checks unit
 * numbers and names, and applies the access-code lock. Tab order is kept in realTabPages, while
 * MainDocumentPane holds only the tabs currently visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Indentation.CSharp;
using ICSharpCode.AvalonEdit.Snippets;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls.DiagramEditor;
using Omron.Controls.Flowchart;
using Omron.Controls.TextEditor;
using Omron.Controls.TextEditor.SnippetsFolding;
using Omron.Drives.Dialogs;
using Omron.Drives.FunctionBlocks;
using Omron.Drives.FunctionBlocks.Flowcharts;
using Omron.Drives.FunctionBlocks.TextEditor;
using Omron.Drives.Views;

using Wpf.Controls;

using MenuItem = System.Windows.Controls.MenuItem;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MessageBoxOptions = System.Windows.Forms.MessageBoxOptions;

namespace Omron.Controls.DriveProgrammingEditor
{
    /// <summary>
    /// Control with the Drive Programming WPF Editor
    /// </summary>
    public partial class DriveProgrammingModuleEditor : UserControl, IDisposable, INotifyPropertyChanged
    {
        private const int WMKEYUP = 0x0101;

        /// <summary>
        /// Relative path for editor images
        /// </summary>
        public const String ImagesPath = "pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/";
        private Key keyUp;
        private EventHandler<BlockMouseEventArgs> mouseDoubleClickHandler;
        private EventHandler<BlockMouseEventArgs> mouseRightButtonDownHandler;
        private EventHandler deletingBlockHandler;
        private EventHandler deleteBlockHandler;
        private ProgramPasswordDialog.HelpEventHandler helpRequestHandler;
        private CultureInfo culture;
        private bool compiling;

        private int language;
        private bool running;
        private bool online;
        private bool readOnly;
        private bool loadingXml;
        private bool loadingModule;
        private bool deletingAllTabs;
        private bool allowFixedBlockNumbers;
        private bool allowSubroutines;
        private ICAFlowchartParser parser;
        /// <summary>
        /// Flowchart minimum block number
        /// </summary>
        private int minBlockNumber;
        /// <summary>
        /// Flowchart maximum block number
        /// </summary>
        private int maxBlockNumber;

        /// <summary>
        /// Internal reference to the FindAndReplaceDialog instance
        /// </summary>
        private FindAndReplaceDialog findReplaceDialog = null;
        private IDriveProgrammingEditor currentEditor;

        private ICAFunctionManager functionManager;

        private FlowchartDetail detailLevel;
        private bool textEditorSupported;
        private ICollection<ICACompilationResult> compilationResult;
        private ICACompilationLogger logger;

        /// <summary>
        /// IContext
        /// </summary>
        private IContext driveContext;

        private bool showContacts;
        private bool showGrid;
        private bool disposed = false;

        /// <summary>
        /// Synchronized tabs names
        /// </summary>
        private bool renamedTabs = false;

        private bool enableAutoComplete;
        private bool enableIndentation;
        private bool enableComparison;
        private bool enableTracing;

        /// <summary>
        /// Program Password.
        /// </summary>
        private string driveprogrammingAccessCode;
        /// <summary>
        /// Indicates whether drive programming is enabled
        /// </summary>
        private bool isEnabledDriveProgramming;

        /// <summary>
        /// String representing the editor in XML format
        /// </summary>
        /// <returns></returns>
        private string Serialize()
        {
            // Stays empty if SaveXml or any stream step throws, because the exception is only
            // logged, so callers get an empty string on failure.
            string result = string.Empty;

            try
            {
                MemoryStream textMemoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.IndentChars = " ";
                settings.NewLineOnAttributes = false;
                settings.OmitXmlDeclaration = true;            
                // Fragment conformance, together with the omitted declaration, lets the result be
                // a bare Editor element that can be embedded elsewhere, and lets the writer accept
                // the raw editor markup that SaveXml adds.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                XmlWriter writer = XmlWriter.Create(textMemoryStream, settings);

                // SaveXml writes the complete Editor element, options and editors alike, into the
                // memory stream through this writer.
                SaveXml(writer);

                writer.Flush();
                // Writing leaves the stream positioned at its end, so it must be rewound or
                // ReadToEnd would return an empty string.
                textMemoryStream.Position = 0;
                StreamReader textSr = new StreamReader(textMemoryStream);

                result = textSr.ReadToEnd();

                textSr.Close();
                textSr.Dispose();
                textMemoryStream.Dispose();
                textSr = null;
                textMemoryStream = null;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return result;
        }

        /// <summary>
        /// Load the diagram from a document instance based on a valid exchange XML.
        /// </summary>        
        /// <param name="xmlFlowchartData">A valid Flowchart exchange XML document loaded in a System.String instance.</param>

        public void Deserialize(string xmlFlowchartData)
        {
            // Any failure, whether a parse error, a bad option value or an invalid editor node, is
            // caught here and logged, so a caller cannot tell a failed load from a successful one.
            try
            {               
                // Reset the namespace of the document to load
                string drvNamespace = "xmlns=\"http://www.vendor.example/CXDrive/DriveProgramFormat.xsd\"";

                // The default namespace is removed from the text so that elements are in no
                // namespace; LoadXml queries names such as "/Editor" and "Options" without a
                // namespace manager, and those would not match namespaced elements.
                if (xmlFlowchartData.Contains(drvNamespace))
                {
                    xmlFlowchartData = xmlFlowchartData.Remove(
                        xmlFlowchartData.IndexOf(drvNamespace, StringComparison.OrdinalIgnoreCase),
                        drvNamespace.Length);
                }

                StringReader textReader = new StringReader(xmlFlowchartData);

                // create unique node
                XmlReaderSettings settings = new XmlReaderSettings();
                // Comments and whitespace are skipped, so the child node loops in LoadXml see only
                // elements and text content.
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.ValidationFlags = XmlSchemaValidationFlags.None;
                // DTDs are rejected, no external resolver is used and entity expansion is capped
                // at 1024 characters, so the document is parsed only from the string given.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.MaxCharactersFromEntities = 1024;
                settings.XmlResolver = null;
                XmlReader reader = XmlReader.Create(textReader, settings);

                // LoadXml clears the existing tabs before it parses, so a failure partway through
                // leaves only the tabs added before the exception.
                LoadXml(reader);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Writes &lt;Editor&gt;&lt;Options&gt;...&lt;/Options&gt; followed by one fragment per
        /// editor in Editors order; text editor content is written in encrypted form whenever an
        /// access code is set.
        /// </summary>
        private void SaveXml(XmlWriter writer)
        {
            CultureInfo invariantCulture = CultureInfo.InvariantCulture;

            // The Culture property itself is set to the invariant culture here when it is null, so
            // saving can change the editor's state as well as produce output.
            if (Culture == null)
            {
                Culture = CultureInfo.InvariantCulture;
            }

            bool isEncrypted = false;
            // Text units are saved encrypted only when the compilation manager holds a non-empty
            // access code; with no compilation manager they are saved in the clear.
            if (FunctionManager.CompilationManager != null)
            {
                isEncrypted = !string.IsNullOrEmpty(FunctionManager.CompilationManager.DriveProgrammingAccessCode);
            }

            writer.WriteStartElement("Editor");

            // save general options
            writer.WriteStartElement("Options");
            writer.WriteStartElement("Culture");
            writer.WriteString(Culture.Name);
            writer.WriteEndElement();
            writer.WriteStartElement("DetailLevel");
            writer.WriteString(DetailLevel.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("DiagramFlow");
            writer.WriteString(DiagramFlow.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SelectedBlock");
            // Numbers are written with the invariant culture so that XmlConvert.ToInt32 in
            // LoadProgramOptions can parse them back.
            writer.WriteString(SelectedBlockNumber.ToString(invariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("StartBlock");
            writer.WriteString(StartBlockNumber.ToString(invariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("MinBlockNumber");
            writer.WriteString(MinBlockNumber.ToString(invariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("MaxBlockNumber");
            writer.WriteString(MaxBlockNumber.ToString(invariantCulture));
            writer.WriteEndElement();
            writer.WriteEndElement();

            string tmp = string.Empty;
            IEnumerable<IDriveProgrammingEditor> editors = this.Editors;
            // With no editors only the Options block is written, and Editor is still closed below.
            if (editors != null)
            {
                var sb = new StringBuilder();

                // serialize flowcharts and texteditor documents
                var serializer = new XmlSerializer(typeof(FlowchartEditor));

                foreach (IDriveProgrammingEditor editor in editors)
                {
                    switch (editor.Type)
                    {
                        case DriveProgrammingEditorType.FlowchartEditor:
                            {
                                var stringBuilder = new StringBuilder();
                    // Each flowchart is written without an XML declaration because its text is
                    // later embedded raw inside the Editor element.
                    var writerSettings = new XmlWriterSettings() {OmitXmlDeclaration = true};
                    var xmlFlowchartWriterTmp = XmlWriter.Create(stringBuilder, writerSettings);

                    // Export in xml format the Flowchart
                                FlowchartEditor action = ((FlowchartDocument)editor).FlowchartEditor;
                                serializer.Serialize(xmlFlowchartWriterTmp, action);                                
                    xmlFlowchartWriterTmp.Flush();

                    // Replace old info with new
                                string xmlText = stringBuilder.ToString();
                                // For a unit named "Main" with UnitNumber 3, ParentUnitNumber 0
                                // and IsSubroutine false, this produces <FlowchartEditor
                                // Name="Main" UnitNumber="3" ParentUnitNumber="0"
                                // IsSubroutine="False">.
                                string replace = String.Format("<FlowchartEditor Name=\"{0}\" UnitNumber=\"{1}\" ParentUnitNumber=\"{2}\" IsSubroutine=\"{3}\">",
                                    action.Flowchart.Name,action.Flowchart.UnitNumber,
                                    action.Flowchart.ParentUnitNumber,action.Flowchart.IsSubroutine);

                                // Only an exact bare "<FlowchartEditor>" tag in the serializer
                                // output is replaced; an opening tag that already carries
                                // attributes is left as is.
                                xmlText = xmlText.Replace(String.Format("<{0}>", "FlowchartEditor"), replace);

                    sb.AppendLine(xmlText);

                            }
                            break;
                        case DriveProgrammingEditorType.TextEditor:                             
                            TextEditorDocument document = (TextEditorDocument)editor;                                                      
                            // The text document serializes itself, so encryption of its code is
                            // decided inside TextEditorDocument.Serialize.
                            sb.AppendLine(document.Serialize(isEncrypted));
                            break;
                    }
                }

                tmp = sb.ToString();
            }
            // write elements
            writer.WriteRaw(tmp);
            // WriteRaw passes the concatenated editor XML through without escaping, so every
            // fragment must already be well formed for the result to load again.
            writer.WriteEndElement(); // Editor
            tmp = null;
        }

        /// <summary>
        /// Load document state from XML.
        /// </summary>
        /// <param name="reader">XmlReader to receive XML text from.</param>
        private void LoadXml(XmlReader reader)
        {
            // Existing tabs are cleared before parsing, so the loaded document replaces the
            // current one and is never merged with it.
            ClearTabs();
            // Load XmlDocument
            var doc = new XmlDocument();
            try
            {
                doc.Load(reader);
            }
            catch
            {
                throw;
            }

            // If the root element is not Editor, node is null and the Options lookup below throws;
            // Deserialize then logs that exception.
            XmlNode node = doc.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "/{0}", "Editor"));

            // set default properties
            SetDefaultProperties();

            // process general options
            XmlNode options = node.SelectSingleNode("Options");

            // Options are applied after SetDefaultProperties, so any option missing from the XML
            // keeps its default value.
            if (options != null)
            {
                foreach (XmlNode item in options.ChildNodes)
                {
                    if (item.NodeType == XmlNodeType.Element)
                    {
                        LoadProgramOptions(item);
                    }
                }
            }
            options = null;

            // Programming is disabled when any TextEditor node is encrypted.
            bool encrypted = false;

            // Aliases are parsed at the end only when at least one TextEditor node was loaded.
            bool parseAlias = false;


            // process editors (texteditor, flowchart)
            XmlNodeList taskEditorNodes = node.ChildNodes;
            // ChildNodes also includes the Options element, which matches no case in the switch
            // below and is skipped.
            if (taskEditorNodes != null)
            {
                bool deserializeErrors = false;

                // Create a list that has the capacity itemCount and is initialized with the
                // elements of the specified collection (in this case the child nodes of the Editor element).
                var result = new List<IDriveProgrammingEditor>(taskEditorNodes.Count);

                foreach (XmlNode editorNode in taskEditorNodes)
                {
                    switch (editorNode.Name)
                    {
                        case "FlowchartEditor":
                            {
                                // Each flowchart node is re-read on its own from its OuterXml, so
                                // the serializer sees it as a standalone document.
                                StringReader stringReader = new StringReader(editorNode.OuterXml);
                                XmlReader xmlReaderserialize = new XmlTextReader(stringReader);
                                XmlSerializer serializer = new XmlSerializer(typeof (FlowchartEditor));
                                FlowchartEditor action = (FlowchartEditor) serializer.Deserialize(xmlReaderserialize);
                                FlowchartDocument flowchartDocument = new FlowchartDocument();
                                flowchartDocument.FunctionManager = functionManager;
                                // The document is initialised before the deserialized editor is
                                // attached, and its Title is then taken from the flowchart name.
                                flowchartDocument.InitializeFlowchart();
                                flowchartDocument.InitialiseEditor(action);
                                flowchartDocument.FlowchartEditor = action;
                                action.Title = action.Flowchart.Name;
                                // Each loaded unit number is passed to the function manager as the
                                // unit numbers are read.
                                FunctionManager.UpdateUnitNumber(action.Flowchart.UnitNumber);
                                action.BackwardsCompatibilityTransforms();
                                // Errors are accumulated with |=, so one bad flowchart marks the
                                // whole load as having errors without stopping the other nodes
                                // from loading.
                                deserializeErrors |= action.FindDeserializationErrors(Logger);
                                flowchartDocument.ModuleEditor = this;
                                result.Add(flowchartDocument);
                            }
                            break;
                        case "TextEditor":
                            {
                                // The indentation strategy is set before Deserialize so the loaded
                                // text is handled with the syntax of the current function manager.
                                TextEditorDocument tmp = new TextEditorDocument();
                                // sets Indentation Strategy in orden for each TextEditor to have the proper Syntax
                                tmp.SetIndentationStrategy(functionManager);
                                tmp.ModuleEditor = this;
                                bool unitEncrypted;
                                tmp.Deserialize(editorNode, out unitEncrypted);
                                // A single encrypted text unit is enough to disable programming
                                // for the whole module.
                                encrypted |= unitEncrypted;
                                FunctionManager.UpdateUnitNumber(tmp.ProgramUnit.UnitNumber);
                                result.Add(tmp);
                                parseAlias = true;
                            }
                            break;
                    }
                }

                // Check the unit numbers of the elements
                deserializeErrors |= !CheckModuleUnitNumbers(result);
                // This replaces any value set by an Encrypted option, because the flag is
                // recomputed here from the text units alone.
                DriveProgrammingIsEnabled = !encrypted;

                // Fill the code editor
                foreach (IDriveProgrammingEditor editor in result)
                {
                    // Tabs are created only after every node has been parsed and the unit numbers
                    // checked, so a node that fails to deserialize throws before any tab is added.
                    AddTab(CreateTab(editor));
                }

                CheckModuleUnitNames();

                // Select first editor on the list
                if (MainDocumentPane.Items.Count > 0)
                {
                    // The first visible tab becomes the selected one.
                    MainDocumentPane.SelectedIndex = 0;
                }

                if (FunctionManager.CompilationManager != null)
                {
                    //Preprocess the code in order to obtain the access code
                    FunctionManager.CompilationManager.PreProcess(Module);
                    if (!string.IsNullOrEmpty(FunctionManager.CompilationManager.DriveProgrammingAccessCode))
                    {
                        this.DriveProgrammingAccessCode = FunctionManager.CompilationManager.DriveProgrammingAccessCode;
                        CheckSecurityDriveProgramming();
                    }
                }

                if (deserializeErrors)
                {
                    // The error box uses the handle of the control's presentation source, so this
                    // path needs the control to be hosted in a window.
                    HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
                    CXDriveMessageBoxDialog.Show(
                        new WinFormWpfInteropWindow(source.Handle),
                        StringResources.DriveProgrammingEditor_InvalidElementsError,
                        StringResources.DriveProgrammingEditor_ErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1,
                        default(MessageBoxOptions));
                }

                // The renamedTabs flag is read after CheckModuleUnitNames, and the user is then
                // told that some names clashed with reserved words.
                if (renamedTabs)
                {
                    CXDriveMessageBoxDialog.ShowInfo(StringResources.DriveProgrammingEditor_WarningReservedWordPrompt + Environment.NewLine + StringResources.DriveProgrammingEditor_WarningOutputWindow);
                }
            }
            //Parse user aliases
            if (parseAlias)
            {
                ParseAlias();
            }

            taskEditorNodes = null;
            node = null;
        }

        /// <summary>
        /// Loads Flowchart Options
        /// </summary>
        /// <param name="xmlOption">Xml Options</param>
        private void LoadProgramOptions(XmlNode xmlOption)
        {
            // Handles one child of Options; unknown element names are ignored, and a malformed
            // number or enum value throws to the caller.
            switch (xmlOption.Name)
            {
                // The stored culture name is read past on purpose, so loading never changes
                // Culture.
                case "Culture":
                    break;

                case "DetailLevel":
                    {
                        string xmlDetailLevel = xmlOption.InnerText;
                        if (string.IsNullOrEmpty(xmlDetailLevel))
                            break;
                        // The value is parsed ignoring case; an empty value keeps the default, but
                        // an unknown name throws.
                        DetailLevel = (FlowchartDetail) Enum.Parse(typeof (FlowchartDetail), xmlOption.InnerText, true);
                    }
                    break;

                case "DiagramFlow":
                    {
                        string diagramDirection = xmlOption.InnerText;
                        if (string.IsNullOrEmpty(diagramDirection))
                            break;
                        DiagramFlow = (FlowchartDirection) Enum.Parse(typeof (FlowchartDirection), diagramDirection, true);
                    }
                    break;

                case "SelectedBlock":
                    // XmlConvert.ToInt32 uses invariant formatting and throws on empty or
                    // non-numeric text, unlike the two enum options above that skip empty values.
                    SelectedBlockNumber = System.Xml.XmlConvert.ToInt32(xmlOption.InnerText);
                    break;

                case "StartBlock":
                    StartBlockNumber = System.Xml.XmlConvert.ToInt32(xmlOption.InnerText);
                    break;

                case "MinBlockNumber":
                    MinBlockNumber = System.Xml.XmlConvert.ToInt32(xmlOption.InnerText);
                    break;

                case "MaxBlockNumber":
                    MaxBlockNumber = System.Xml.XmlConvert.ToInt32(xmlOption.InnerText);
                    break;

                case "Encrypted":
                    // Encrypted="true" disables programming, although LoadXml later recomputes
                    // this flag from the text units.
                    DriveProgrammingIsEnabled = !XmlConvert.ToBoolean(xmlOption.InnerText);
                    break;
            }
        }

        /// <summary>
        /// Adds a new text editor subroutine task in the flowchart program based on the current flowchart
        /// </summary>
        /// <returns>Name of the subroutine</returns>
        public string NewSubroutineTextEditor()
        {
            var snippetName = string.Empty;
            // CompilationManager is used without a null check here, so adding a subroutine needs
            // one to be present.
            IEnumerable<ReservedWord> words = FunctionManager.CompilationManager.ReservedWords.Where(r => r.ReservedType == ReservedWordType.Snippet);
            if (words.Count() != 0)
            {
                snippetName = words.First().Token;
            }

            // Create related unit. By default the type is Subroutine without arguments
            var programUnit = new TextCompilationUnit();

            programUnit.IsSubroutine = true;

            // The new unit's number is set before the tab is created.
            CalculateNewRoutineNumber(programUnit);


            // The cast of CurrentEditor below relies on the tab just added being the current
            // editor once this call returns.
            OpenNewTextEditor(programUnit);

            ISnippetManager snippetsManager = SnippetManagerFactory.Create(Device);
            TextEditorDocument document = (TextEditorDocument)CurrentEditor;

            // When no snippet reserved word exists, the new subroutine starts with empty text.
            if (snippetName.Length != 0)
            {
                Snippet snippet = snippetsManager.GetSnippetByKeyword(snippetName);
                // remove CellBreak element
                snippet.Elements.RemoveAt(2);
                // The snippet, minus its third element, is inserted into the new document's text
                // area.
                snippet.Insert(document.TextEditor.TextArea);
            }

            // The unit's code is copied back from the editor so that it holds the inserted snippet
            // text.
            programUnit.Code = document.TextEditor.Text;
            return programUnit.Name;
        }

        /// <summary>
        /// Creates a text tab on the editor based on a TextCompilationUnit instance
        /// </summary>
        /// <param name="unit">Text compilation unit with the definition of the tab</param>
        private TabItem CreateTextTab(ICAProgramUnit unit)
        {
            // Only TextCompilationUnit carries the Code text the tab is filled from, so any other
            // unit type is rejected.
            TextCompilationUnit source = unit as TextCompilationUnit;
            if (source == null)
            {
                throw new ArgumentException("TextEditorDocument needs a TextCompilationUnit as DataModel", "unit");
            }

            var newTextDocument = new TextEditorDocument();
            newTextDocument.ModuleEditor = this;
            newTextDocument.ProgramUnit = unit;
            newTextDocument.TextEditor.Text = source.Code;
            newTextDocument.TextEditor.TextArea.IndentationStrategy.IndentLines(newTextDocument.TextEditor.Document, 0, newTextDocument.TextEditor.LineCount);
            // Clearing the undo stack afterwards means the load and the re-indent cannot be undone
            // by the user.
            newTextDocument.TextEditor.Document.UndoStack.ClearAll();

            return newTextDocument;
        }

        /// <summary>
        /// Creates a new Text Editor
        /// </summary>
        /// <param name="unit">Compilable unit with the Text Editor definition</param>
        private void OpenNewTextEditor(ICAProgramUnit unit)
        {
            // The document from CreateTextTab is itself the TabItem that is added.
            AddTab(CreateTextTab(unit));
        }

        /// <summary>
        /// Check required security for program drive program editable.
        /// </summary>
        public void CheckSecurityDriveProgramming()
        {
            // The editor is hidden only when programming is disabled and an access code exists,
            // and CheckAccessCode then decides whether it can be unlocked.
            if (!DriveProgrammingIsEnabled && !String.IsNullOrEmpty(DriveProgrammingAccessCode))
            {
                VisibilityEditor(Visibility.Hidden);
                CheckAccessCode(DriveProgrammingAccessCode, DriveProgrammingIsEnabled);
            }
        }



        /// <summary>
        /// Indicates if a tab with a specified name exists.
        /// </summary>
        /// <param name="name">Name of the tab to find.</param>
        /// <returns>True if the tab exists, false otherwise.</returns>
        private bool TabExist(string name)
        {
            // Hidden tabs are searched too, because realTabPages holds every tab while
            // MainDocumentPane holds only the visible ones; the comparison is culture-sensitive
            // and case-sensitive.
            foreach (TabItem item in realTabPages)
            {
                if (name.Equals(item.Header.ToString(), StringComparison.CurrentCulture))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the name of the tab.
        /// </summary>
        /// <param name="editor">Tab to change.</param>
        /// <param name="name">New name.</param>
        private void SetTabName(TabItem editor, string name)
        {
            // The tooltip mirrors the header so that long names are still readable.
            editor.Header = name;
            editor.ToolTip = name;
        }

        /// <summary>
        /// Flatten subroutine names with the format {TaskName}.{SubroutineName}
        /// </summary>
        /// <param name="taskName">Task name</param>
        /// <param name="subName">Subroutine name</param>
        /// <returns>String with the format {TaskName}.{SubroutineName}</returns>
        private string GetSubroutineTabName(string taskName, string subName)
        {
            // The layout of the combined name comes from the localized mask resource, formatted
            // with the editor's culture.
            return String.Format(culture, StringResources.DriveProgrammingEditor_SubroutineFullNameMask, taskName, subName);
        }

        /// <summary>
        /// Rename a tab
        /// </summary>
        private void RenameTab()
        {
            // Runs its checks in order (empty name, name unchanged, allowed characters, reserved
            // word, duplicate) and stops at the first failure with a message box.
            var dialog = new RenameItemForm();

            string oldname = CurrentEditor.ProgramUnit.Name;
            dialog.ItemName = oldname;
            dialog.ShowDialog(new WinFormWpfInteropWindow(this));

            // An empty name is reported as an error, and the tab keeps its old name.
            if (String.IsNullOrEmpty(dialog.ItemName))
            {
                CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    StringResources.DriveProgrammingEditor_EmptyNameError,
                    StringResources.DriveProgrammingEditor_ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    default(MessageBoxOptions));
                return;
            }

            // Nothing to do
            if (dialog.ItemName == oldname)
                return;

            // For subroutines, duplicates are checked against the full task-plus-subroutine tab
            // name, so two tasks can each have a subroutine with the same short name.
            string newFullName = CurrentEditor.ProgramUnit.IsSubroutine
                                 ? GetSubroutineTabName(GetCurrentTask().Name, dialog.ItemName)
                                 : dialog.ItemName;

            // The name must start with a letter or underscore and may then contain letters,
            // digits, underscores and parentheses; "Motor_1" and "Run(2)" pass, while "1Motor" and
            // "My Task" fail.
            if (!Regex.IsMatch(dialog.ItemName, "^[_a-zA-Z][_a-zA-Z0-9()]*$"))
            {
                CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    StringResources.DriveProgrammingEditor_TabReservedCharsError,
                    StringResources.DriveProgrammingEditor_ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    default(MessageBoxOptions));
                return;
            }

            // Check name is not a reserved word
            if (functionManager.CompilationManager != null &&
                functionManager.CompilationManager.ReservedWords != null)
            {
                foreach (ReservedWord item in functionManager.CompilationManager.ReservedWords)
                {
                    // Reserved words are compared ignoring case, so "IF" is rejected when "if" is
                    // reserved.
                    if (dialog.ItemName.Equals(item.Token, StringComparison.InvariantCultureIgnoreCase))
                    {
                        CXDriveMessageBoxDialog.Show(
                            new WinFormWpfInteropWindow(this),
                            StringResources.DriveProgrammingEditor_TabReservedWordError,
                            StringResources.DriveProgrammingEditor_ErrorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1,
                            default(MessageBoxOptions));
                        return;
                    }
                }
            }

            // Check name doesn't exist
            if (TabExist(newFullName))
            {
                CXDriveMessageBoxDialog.Show(
                    new WinFormWpfInteropWindow(this),
                    StringResources.DriveProgrammingEditor_DuplicateName,
                    StringResources.DriveProgrammingEditor_ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    default(MessageBoxOptions));
                return;
            }

            // The tab header is built from the parent task's current name, while ProgramUnit.Name
            // below keeps only the short name.
            if (CurrentEditor.ProgramUnit.IsSubroutine)
            {
                // Subroutine
                ICAProgramUnit parentTask = GetCurrentTask();
                string parentTaskName = parentTask.Name;
                SetTabName((TabItem)CurrentEditor, GetSubroutineTabName(parentTaskName, dialog.ItemName));
            }
            else
            {
                // Task
                SetTabName((TabItem)CurrentEditor, dialog.ItemName);
            }
            // The unit is renamed before RenameProgramUnit is called, which receives both the old
            // and the new short names.
            CurrentEditor.ProgramUnit.Name = dialog.ItemName;
            RenameProgramUnit(CurrentEditor, oldname, dialog.ItemName);

            // change flowchart title
            if (CurrentEditor.Type == DriveProgrammingEditorType.FlowchartEditor)
            {
                ((FlowchartDocument)CurrentEditor).FlowchartEditor.Title = dialog.ItemName;
            }
        }

        /// <summary>
        /// Shows a tab.
        /// </summary>
        /// <param name="tab">Tab to show.</param>
        private void ShowTab(TabItem tab)
        {
            // Puts the tab back into the pane at the position given by realTabPages; for example,
            // with A, B, C in realTabPages and only A and C visible, showing B counts one visible
            // tab before it and inserts it at index 1, giving A, B, C.
            if (!MainDocumentPane.Items.Contains(tab))
            {
                int index = 0;
                foreach (TabItem item in realTabPages)
                {
                    if (item == tab)
                    {
                        if (index >= MainDocumentPane.Items.Count)
                        {
                            MainDocumentPane.Items.Add(tab);
                        }
                        else
                        {
                            MainDocumentPane.Items.Insert(index, tab);
                        }
                        tab.Focus();
                        break;
                    }

                    // Only tabs that are already visible move the insertion index forward, so
                    // hidden tabs before the target take no slot.
                    if (MainDocumentPane.Items.Contains(item))
                    {
                        index++;
                    }
                }
            }
            else
            {
                tab.Focus();
            }
        }

        /// <summary>
        /// Hides a tab.
        /// </summary>
        /// <param name="tab">Tab to hide.</param>
        private void HideTab(TabItem tab)
        {
            // Hiding a tab that is not visible does nothing and leaves the tab buttons unchanged.
            if (!MainDocumentPane.Items.Contains(tab))
            {
                return;
            }

            // The tab stays in realTabPages, so ShowTab can later restore it in its original
            // position.
            MainDocumentPane.Items.Remove(tab);
            EnableTabButtons();
        }

        /// <summary>
        /// Shows a Form to change the program number
        /// </summary>
        private void ChangeProgramNumber()
        {
            // The form opens with the current program number, and whatever number it holds after
            // closing is compared with the stored one.
            SetProgramNumberForm form = new SetProgramNumberForm();
            form.ProgramNumber = this.functionManager.ProgramNumber;
            form.ShowDialog(new WinFormWpfInteropWindow(this));

            int programNumber = form.ProgramNumber;
            if (functionManager.ProgramNumber != programNumber)
            {
                // Changing the number clears the compiled bytecode so that the next build compiles
                // with the new number; leaving the number unchanged keeps the existing bytecode.
                functionManager.ProgramNumber = programNumber;
                // Force to recompile the program
                functionManager.ClearBytecode();
            }
        }
    }
}
