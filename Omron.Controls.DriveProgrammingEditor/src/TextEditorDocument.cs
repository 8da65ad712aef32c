namespace Omron.Controls.DriveProgrammingEditor
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Globalization;
    using System.Linq;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using System.Xml;
    using ICSharpCode.AvalonEdit;
    using ICSharpCode.AvalonEdit.CodeCompletion;
    using ICSharpCode.AvalonEdit.Document;
    using ICSharpCode.AvalonEdit.Editing;
    using ICSharpCode.AvalonEdit.Folding;
    using ICSharpCode.AvalonEdit.Highlighting;
    using ICSharpCode.AvalonEdit.Highlighting.Xshd;
    using ICSharpCode.AvalonEdit.Indentation;
    using ICSharpCode.AvalonEdit.Rendering;
    using ICSharpCode.AvalonEdit.Snippets;

    using Common.CXDrive.Resources;
    
    using Omron.Controls.Flowchart;
    using Omron.Controls.TextEditor;
    using Omron.Controls.TextEditor.AutoComplete;
    using Omron.Controls.TextEditor.CodeCompletion;
    using Omron.Controls.TextEditor.Diagnostics;
    using Omron.Controls.TextEditor.Indentation;
    using Omron.Controls.TextEditor.SnippetsFolding;
    using Omron.Drives.Dialogs;
    using Omron.Drives.FunctionBlocks;
    using Omron.Drives.FunctionBlocks.TextEditor;
    using Omron.Common.DataModel;
    using MessageBox = Omron.Drives.Dialogs.CXDriveMessageBoxDialog;

    /// <summary>
    /// Text Editor Document implemented with AvalonEdit library
    /// http://icsharpcode.github.io/AvalonEdit/ 
    /// </summary>
    public sealed partial class TextEditorDocument : TabItem, IDisposable, IDriveProgrammingEditor
    {
        private const string DefaultFont = "Consolas";
        #region MENU ITEM CONTEXT
        /// <summary>
        /// Tags stored on the context menu items. OnContextMenuClick and CheckMenuItem switch on
        /// these strings, so a tag and its case labels must match.
        /// </summary>
        private const string FIND = "Find";
        private const string COPY = "Copy";
        private const string CUT = "Cut";
        private const string REPLACE = "Replace";
        private const string PASTE = "Paste";
        private const string UNDO = "Undo";
        private const string REDO = "Redo";
        private const string COMPILE = "Compile";
        private const string START = "Start";
        private const string STOP = "Stop";
        private const string HELP = "Help";
        private const string GOTO = "Goto";
        private const string CALL = "Call";
        #endregion MENU ITEMS CONST

        /// <summary>
        /// The folding manager.
        /// </summary>
        private FoldingManager foldingManager;

        /// <summary>
        /// The debug line renderer.
        /// </summary>
        private DebugBackgroundRender debugBackgroundRenderer;

        /// <summary>
        /// The error line renderer.
        /// </summary>
        private ErrorBackgroundRender errorBackgroundRenderer;

        /// <summary>
        /// The folding strategy.
        /// </summary>
        private AbstractFoldingStrategy foldingStrategy;

        /// <summary>
        /// The code completion window.
        /// </summary>
        private CompletionWindow completionWindow;

        /// <summary>
        /// The number of chars typed since the last completion.
        /// </summary>
        private int numberOfInsertionChars;

        /// <summary>
        /// The program unit.
        /// </summary>
        private ICAProgramUnit programUnit;

        /// <summary>
        /// The colorizer of drive variables.
        /// </summary>
        private ColorizeDriveVariablesLine colorizeDriveVariables;

        /// <summary>
        /// The indentation text utilities.
        /// </summary>
        private EzSQIndentationTextUtilities indentationTextUtilities;

        /// <summary>
        /// The last selected completion data.
        /// </summary>
        private CompletionData lastCompletionData;

        /// <summary>
        /// The module editor.
        /// </summary>
        private DriveProgrammingModuleEditor parent;

        /// <summary>
        /// The text document transform strategy.
        /// </summary>
        private ITextDocumentTransform textDocumentStrategy;

        /// <summary>
        /// The folding update timer.
        /// </summary>
        private DispatcherTimer foldingUpdateTimer;

        /// <summary>
        /// True if the object has been disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Method: Sets the code snippet window.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Input.TextCompositionEventArgs"/> instance containing the event data.</param>
        /// <param name="textArea">The text area.</param>
        private void CodeSnippetWindow(TextCompositionEventArgs e, TextArea textArea)
        {
            // TextEntered runs after the Ctrl+Space space is already in the document, so stepping
            // back puts the caret in front of it.
            if (this.TextEditor.CaretOffset > 0)
            {
                this.TextEditor.CaretOffset -= 1;
            }

            DocumentLine line = textEditor.Document.GetLineByOffset(textEditor.CaretOffset);
            string text = textEditor.Document.GetText(line.Offset, line.Length);

            // Text after a single quote is a comment, and no completion is offered there.
            int offsetComment = text.IndexOf('\'');

            if (offsetComment != -1 && line.Offset + offsetComment < textEditor.CaretOffset)
            {
                e.Handled = true;

                return;
            }

            // With the caret before the last non-blank character of the line, the typed space is
            // removed and no window opens.
            if (textEditor.CaretOffset < line.Offset + text.TrimEnd(new char[] { ' ', '\t' }).Length)
            {
                textEditor.TextArea.Document.Remove(textEditor.CaretOffset, 1);
                e.Handled = true;

                return;
            }

            int position = CalculatePosition(text, false, line.Offset, this.TextEditor.CaretOffset);

            // -1 means the caret is in the first word of the line.
            if (position == -1)
            {
                NumberOfInsertionChars = 0;

                // This placeholder stands when GetFirstToken finds neither a start word nor a
                // trailing goto.
                selectedKeyword = " ";

                GetFirstToken(textArea);

                ShowCodeCompletionWindow(selectedKeyword, line, e.Text);

                // Cleared so a later insertion does not reuse this keyword.
                selectedKeyword = string.Empty;

                return;
            }

            // Later words go through the request-based lookup.
            OpenAutoCompleteWindow(textArea, e);
        }

        /// <summary>
        /// Method: Searches the snippet.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="editor">The editor.</param>
        private void SearchSnippet(string token, TextEditor editor)
        {
            // Snippets come from the manager for the module's device. A keyword with no snippet
            // inserts nothing.
            ISnippetManager manager = SnippetManagerFactory.Create(ModuleEditor.Device);

            Snippet snippet = manager.GetSnippetByKeyword(token);

            if (snippet != null)
            {
                snippet.Insert(editor.TextArea);
            }
        }

        /// <summary>
        /// Method: Selects the snippet.
        /// </summary>
        /// <param name="snippetManager">The Snippet Manager.</param>
        private Snippet SelectSnippet(ISnippetManager snippetManager)
        {
            // Inserts the item picked in the completion window at the caret, after
            // CalculateInsertionPosition has removed the typed word. Function, SubFunction and
            // Label insert the snippet whose keyword is selectedKeyword and expect one to be
            // registered for it. The other types insert plain text and return null, and Undefined
            // inserts nothing.
            Snippet snippet = null;

            switch (selectedCodeCompletionType)
            {
            case CodeCompletionType.Function:
                snippet = snippetManager.GetSnippetByKeyword(selectedKeyword);
                snippet.Insert(textEditor.TextArea);
                break;
            case CodeCompletionType.SubFunction:
                snippet = snippetManager.GetSnippetByKeyword(selectedKeyword);
                snippet.Insert(textEditor.TextArea);
                break;
            case CodeCompletionType.Device:
            case CodeCompletionType.Command:
                textEditor.Document.Insert(textEditor.CaretOffset, selectedKeyword);
                break;
            case CodeCompletionType.Parameter:
                textEditor.Document.Insert(textEditor.CaretOffset, selectedKeyword);
                break;
            case CodeCompletionType.NewSubroutineText:
                if (this.ModuleEditor != null)
                {
                    // The module editor creates the subroutine and returns the text to insert for
                    // it.
                    string newSub = this.ModuleEditor.NewSubroutineTextEditor();
                    textEditor.Document.Insert(textEditor.CaretOffset, newSub);
                }
                break;
            case CodeCompletionType.NewSubroutineFlowchart:
                if (this.ModuleEditor != null)
                {
                    string newSub = this.ModuleEditor.NewSubroutineFlowchart();
                    textEditor.Document.Insert(textEditor.CaretOffset, newSub);
                }

                break;
            case CodeCompletionType.Subroutine:
                textEditor.Document.Insert(textEditor.CaretOffset, this.selectedKeyword);
                break;
            case CodeCompletionType.Alias:
            case CodeCompletionType.AliasName:
                // Alias items insert the stored item's Token, not selectedKeyword.
                textEditor.Document.Insert(textEditor.CaretOffset, lastCompletionData.Token);
                break;
            case CodeCompletionType.Label:
                snippet = snippetManager.GetSnippetByKeyword(selectedKeyword);
                snippet.Insert(textEditor.TextArea);
                break;
            }

            return snippet;
        }

        #region Serialization

        /// <summary>
        /// The serialize.
        /// </summary>
        /// <param name="encrypt">If true, encrypt code. Otherwise, does not encypt.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string Serialize(bool encrypt)
        {
            MemoryStream memStream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = UTF8Encoding.UTF8;
            settings.Indent = true;
            settings.IndentChars = " ";
            settings.NewLineOnAttributes = false;
            settings.OmitXmlDeclaration = true;
            // Fragment conformance without an XML declaration makes the result a bare TextEditor
            // element that the caller can embed in a larger document.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            XmlWriter writer = XmlWriter.Create(memStream, settings);

            #region XML tag structure
            writer.WriteStartElement("TextEditor");

            writer.WriteStartAttribute("Name");
            var nameValue = this.programUnit.Name;
            // Only Name and Code are encrypted. The numbers, flags and language stay readable.
            if (encrypt)
            {
                nameValue = SymmetricEncryptionHelper.Encrypt(nameValue);
            }

            writer.WriteString(nameValue);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("UnitNumber");
            writer.WriteValue(this.programUnit.UnitNumber);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("ParentUnitNumber");
            writer.WriteValue(this.programUnit.ParentUnitNumber);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("IsSubroutine");
            writer.WriteValue(this.programUnit.IsSubroutine);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("Encrypted");
            // Deserialize uses this to decide whether Name and Code must be decrypted.
            writer.WriteValue(encrypt);
            writer.WriteEndAttribute();

            writer.WriteStartElement("Language");
            string language = string.Empty;
            // Without a compilation manager the language falls back to Text, so a document with no
            // module editor can still be saved.
            if (this.ModuleEditor != null
                && this.ModuleEditor.FunctionManager != null
                && this.ModuleEditor.FunctionManager.CompilationManager != null)
            {
                language = this.ModuleEditor.FunctionManager.CompilationManager.ProgramLanguage.ToString();
            }
            else
            {
                language = Enum.GetName(typeof(LanguageSupported), LanguageSupported.Text);
            }

            writer.WriteString(language);
            writer.WriteEndElement();

            writer.WriteStartElement("Code");
            // The code is marker-encoded before encryption, and Deserialize undoes the two steps
            // in reverse order.
            string code = EncodeCode(((ICATextCompilationUnit)this.programUnit).Code);
            if (encrypt)
            {
                code = SymmetricEncryptionHelper.Encrypt(code);
            }

            writer.WriteString(code);
            writer.WriteEndElement();

            writer.WriteStartElement("IsEmpty");
            // Computed from the raw code, not the encoded or encrypted text, so an empty program
            // reads true.
            writer.WriteValue(string.IsNullOrEmpty(((ICATextCompilationUnit)this.programUnit).Code));
            writer.WriteEndElement();

            writer.WriteEndElement();
            #endregion XML

            // The writer is flushed and closed before the stream is read, or buffered output would
            // be missing from the result.
            writer.Flush();
            writer.Close();

            // Rewinds so the reader starts at the first byte written.
            memStream.Position = 0;

            StreamReader reader = new StreamReader(memStream);
            string ret = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();

            return ret;
        }

        /// <summary>
        /// The deserialize.
        /// </summary>
        /// <param name="xmlProgramUnit">The xml program unit.</param>
        /// <param name="encrypted">returns true if code needs to be encrypted.</param>
        public void Deserialize(XmlNode xmlProgramUnit, out bool encrypted)
        {
            encrypted = false;

            // create compilation unit
            this.programUnit = new TextCompilationUnit();

            #region encrypted
            // Encrypted is read before Name because the name, like the code, is decrypted only
            // when this flag is true. A missing attribute leaves the flag false, and a value
            // bool.TryParse rejects throws. Serialize writes it with WriteValue as "true" or
            // "false".
            var encryptedAttr = xmlProgramUnit.Attributes["Encrypted"];
            if (encryptedAttr != null && !bool.TryParse(encryptedAttr.Value, out encrypted))
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_XMLInvalidOption, encryptedAttr.Name, encryptedAttr.Value));
            }
            #endregion encrypted

            #region Name
            var nameAttr = xmlProgramUnit.Attributes["Name"];
            if (nameAttr != null)
            {
                var valueName = nameAttr.Value;

                if (string.IsNullOrEmpty(nameAttr.Value))
                {
                    throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_XMLInvalidOption, nameAttr.Name, nameAttr.Value));
                }

                if (encrypted)
                {
                    valueName = SymmetricEncryptionHelper.Decrypt(valueName);
                }

                this.programUnit.Name = valueName;
            }
            else
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_MissingInfo, "Name"));
            }
            #endregion Name

            #region Unit Number
            // A missing UnitNumber loads as 0, and a present but non-integer value throws.
            int unitNumber = 0;
            var unitNumberAttr = xmlProgramUnit.Attributes["UnitNumber"];
            if (unitNumberAttr != null && !int.TryParse(unitNumberAttr.Value, out unitNumber))
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_XMLInvalidOption, unitNumberAttr.Name, unitNumberAttr.Value));
            }

            this.programUnit.UnitNumber = unitNumber;
            #endregion Unit Number

            #region ParentUnitNumber
            int parentUnitNumber = 0;
            var parentUnitNumberAttr = xmlProgramUnit.Attributes["ParentUnitNumber"];
            if (parentUnitNumberAttr != null && !int.TryParse(parentUnitNumberAttr.Value, out parentUnitNumber))
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_XMLInvalidOption, parentUnitNumberAttr.Name, parentUnitNumberAttr.Value));
            }

            // IsSubroutine is derived from the parent number and never read from the IsSubroutine
            // attribute Serialize writes. A missing or zero ParentUnitNumber makes the unit a main
            // program.
            this.programUnit.IsSubroutine = (parentUnitNumber != 0);
            this.programUnit.ParentUnitNumber = parentUnitNumber;
            #endregion ParentUnitNumber
            #region Language
            var languageNode = xmlProgramUnit.SelectSingleNode("Language");
            LanguageSupported lang;
            if (languageNode != null)
            {
                if (string.IsNullOrEmpty(languageNode.InnerText))
                {
                    throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_XMLInvalidOption, languageNode.Name, languageNode.InnerText));
                }

                // Enum.IsDefined is case-sensitive, so only an exact enum name reaches the
                // case-insensitive Parse. Any other text stays Undefined and must then equal the
                // module's current language, or loading throws.
                lang = LanguageSupported.Undefined;
                if (Enum.IsDefined(typeof(LanguageSupported), languageNode.InnerText))
                {
                    lang = (LanguageSupported)Enum.Parse(typeof(LanguageSupported), languageNode.InnerText, true);
                }

                // Unlike Serialize, loading requires ModuleEditor, its FunctionManager and its
                // CompilationManager to be set.
                if (lang != ModuleEditor.FunctionManager.CompilationManager.ProgramLanguage)
                {
                    throw new CAException(string.Format(
                        CultureInfo.InvariantCulture,
                        Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_ErrorLoadingLanguage, lang));
                }
            }
            else
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_MissingInfo, "Language"));
            }
            #endregion Language

            #region Code
            var codeNode = xmlProgramUnit.SelectSingleNode("Code");
            if (codeNode == null)
            {
                throw new CAException(string.Format(CultureInfo.InvariantCulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_XMLFile_MissingInfo, "Code"));
            }

            // This reverses Serialize: decrypt, then decode the markers, then strip the old case
            // quotes.
            var code = codeNode.InnerText;
            if (encrypted)
            {
                code = SymmetricEncryptionHelper.Decrypt(code);
            }

            var decodedCode = DecodeCode(code);
            decodedCode = RemoveOldCompatibilities(decodedCode);

            ((ICATextCompilationUnit)this.programUnit).Code = decodedCode;

            // Setting Text raises TextChanged, whose handler copies the text into the new unit and
            // notifies the module editor. Clearing the undo stack afterwards keeps Undo from
            // stepping back past the loaded program.
            this.TextEditor.Text = decodedCode;
            this.TextEditor.TextArea.Document.UndoStack.ClearAll();
            #endregion Code
        }

        /// <summary>
        /// Method: Encode Code string.
        /// </summary>
        /// <param name="code"> The code.</param>
        /// <returns>Encoded string.</returns>
        private static string EncodeCode(string code)
        {
            // Every CRLF is kept and followed by a "#newl#" marker, and every tab becomes "#tab#".
            // This lets the layout be rebuilt even if the stored line breaks or tabs change inside
            // the XML. Example: "A\r\n\tB" is written as "A\r\n#newl##tab#B".
            string retStr = code.Replace("\r\n", "\r\n#newl#").Replace("\t", "#tab#");
            return retStr; // this string must be saved to file
        }

        /// <summary>
        /// Method: Decode Code string.
        /// </summary>
        /// <param name="code"> The code.</param>
        /// <returns>Decoded string.</returns>
        private static string DecodeCode(string code)
        {
            // Markers are replaced longest first. If the bare "#newl#" went first, "\r\n#newl#"
            // would turn into two line breaks. The "\n#newl#" form covers text whose CRLF became a
            // plain LF while passing through the XML reader, which normalises line endings. All
            // three forms come back as one CRLF. Example: "A\n#newl##tab#B" decodes to "A\r\n\tB".
            return code.Replace("\r\n#newl#", "\r\n")
                .Replace("\n#newl#", "\r\n")
                .Replace("#newl#", "\r\n")
                .Replace("#tab#", "\t");
        }

        /// <summary>
        /// Method: RemoveOldCompatibilities
        /// Remove the old compatibility
        ///         the double quotes case for case We at the version 1.1
        ///         does not admit more those double quotes in a case.
        /// </summary>
        /// <param name="code">The code to be processed.</param>
        /// <returns>
        /// Code without the double quotes.
        /// </returns>
        private static string RemoveOldCompatibilities(string code)
        {
            // Each line that starts with "case" after trimming, in any letter case, loses every
            // double quote, so `case "5"` loads as `case 5`. Lines are rejoined with AppendLine,
            // so the result ends with a line break. Empty input gives an empty string.
            StringBuilder retStr = new StringBuilder();
            StringReader read = new StringReader(code);
            string line = string.Empty;

            while ((line = read.ReadLine()) != null)
            {
                if (line.Trim().StartsWith("case", StringComparison.OrdinalIgnoreCase))
                {
                    line = line.Replace("\"", string.Empty);
                }

                retStr.AppendLine(line);
            }

            read.Close();

            return retStr.ToString();
        }

        #endregion Serialization

        #region Comment and Indent functions

        /// <summary>
        /// Uncomments the selection.
        /// </summary>
        private void UncommentSelection()
        {
            if (this.TextEditor.SelectedText.Length == 0)
            {
                return;
            }

            if (TextDocumentTransform != null)
            {
                TextDocumentTransform.UncommentLines(this.TextEditor.TextArea.Document,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart).LineNumber,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart + this.TextEditor.SelectionLength).LineNumber);
            }
        }

        /// <summary>
        /// Comments the selection.
        /// </summary>
        private void CommentSelection()
        {
            if (this.TextEditor.SelectedText.Length == 0)
            {
                return;
            }

            if (TextDocumentTransform != null)
            {
                TextDocumentTransform.CommentLines(this.TextEditor.TextArea.Document,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart).LineNumber,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart + this.TextEditor.SelectionLength).LineNumber);
            }
        }

        /// <summary>
        /// Auto indents all.
        /// </summary>
        private void AutoIndentAll()
        {
            if (this.TextEditor.SelectedText.Length == 0)
            {
                return;
            }

            if (this.TextEditor.TextArea.IndentationStrategy != null)
            {
                this.TextEditor.TextArea.IndentationStrategy.IndentLines(this.TextEditor.TextArea.Document,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart).LineNumber,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart + this.TextEditor.SelectionLength).LineNumber);
            }
        }

        /// <summary>
        /// Decrements the indent.
        /// </summary>
        private void DecrementIndent()
        {
            if (this.TextEditor.SelectedText.Length == 0)
            {
                return;
            }

            if (TextDocumentTransform != null)
            {
                TextDocumentTransform.DecrementIndentLines(this.TextEditor.TextArea.Document,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart).LineNumber,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart + this.TextEditor.SelectionLength).LineNumber);
            }
        }

        /// <summary>
        /// Increments the indent.
        /// </summary>
        private void IncrementIndent()
        {
            if (this.TextEditor.SelectedText.Length == 0)
            {
                return;
            }

            if (TextDocumentTransform != null)
            {
                TextDocumentTransform.IncrementIndentLines(this.TextEditor.TextArea.Document,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart).LineNumber,
                    this.TextEditor.Document.GetLineByOffset(this.TextEditor.SelectionStart + this.TextEditor.SelectionLength).LineNumber);
            }
        }

        #endregion

        #region ITextEditor

        /// <summary>
        /// The execute command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns><c>True</c> if command is executed, <c>False</c> otherwise.</returns>
        public bool ExecuteCommand(CommandID command)
        {
            // CanRedo and CanUndo are queries that report state and change nothing.
            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.CanRedo))
            {
                return this.TextEditor.CanRedo;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.CanUndo))
            {
                return this.TextEditor.CanUndo;
            }

            // Commands that change the text are followed by SynchroDataModel, so the unit and the
            // module editor see the result at once.
            if (command.Equals(StandardCommands.Undo))
            {
                this.TextEditor.Undo();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(StandardCommands.Redo))
            {
                this.TextEditor.Redo();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(StandardCommands.SelectAll))
            {
                this.TextEditor.SelectAll();
                return true;
            }

            if (command.Equals(StandardCommands.Copy))
            {
                this.TextEditor.Copy();
                return true;
            }

            if (command.Equals(StandardCommands.Cut))
            {
                this.TextEditor.Cut();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(StandardCommands.Paste))
            {
                this.TextEditor.Paste();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.PrintPreview))
            {
                this.PrintPreview();
                return true;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.Print))
            {
                this.Print();
                return true;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.IncrementIndent))
            {
                this.IncrementIndent();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.DecrementIndent))
            {
                this.DecrementIndent();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.AutoIndentAll))
            {
                this.AutoIndentAll();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.CommentSelection))
            {
                this.CommentSelection();
                this.SynchroDataModel();
                return true;
            }

            if (command.Equals(Omron.Controls.DiagramEditor.DiagramCommands.UnCommentSelection))
            {
                this.UncommentSelection();
                this.SynchroDataModel();
                return true;
            }

            // False tells the caller that this editor does not handle the command.
            return false;
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Event listener for Editor Context menu closing.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The <see cref="ContextMenuEventArgs"/> instance containing the event data.</param>
        private void EditorContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            if (textEditor.ContextMenu != null)
            {
                textEditor.ContextMenu.IsOpen = false;
            }
        }

        /// <summary>
        /// Event listener for Editor Context menu opening.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The <see cref="ContextMenuEventArgs"/> instance containing the event data.</param>
        private void EditorContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (textEditor.ContextMenu != null)
            {
                textEditor.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Sets the context menu.
        /// </summary>
        /// <param name="editor">The text editor.</param>
        private void SetContextMenu(ICSharpCode.AvalonEdit.TextEditor editor)
        {
            // The menu is built once. ContextMenuOpened re-evaluates the enabled states each time
            // it opens.
            if (editor.ContextMenu == null)
            {
                var contextMenu = new ContextMenu();
                contextMenu.Opened += new RoutedEventHandler(ContextMenuOpened);

                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/sysdrivefind2.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_FindText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_FindTextTooltip, FIND, contextMenu, this.OnContextMenuClick);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/replace.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_ReplaceText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_ReplaceTextTooltip, REPLACE, contextMenu, this.OnContextMenuClick);
                Separator separator = new Separator();
                contextMenu.Items.Add(separator);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/sysdrivecut2.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_CutText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_CutTextTooltip, CUT, contextMenu, this.OnContextMenuClick);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/sysdrivecopy2.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_CopyText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_CopyTextTooltip, COPY, contextMenu, this.OnContextMenuClick);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/sysdrivepaste2.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_PasteText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_PasteTextTooltip, PASTE, contextMenu, this.OnContextMenuClick);
                separator = new Separator();
                contextMenu.Items.Add(separator);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/minimove.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_GotoText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_GotoTextTooltip, CALL, contextMenu, OnContextMenuClick);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/label_16.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_LabelText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_LabelTextTooltip, GOTO, contextMenu, this.OnContextMenuClick);
                separator = new Separator();
                contextMenu.Items.Add(separator);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/undo.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_UndoText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_UndoTextTooltip, UNDO, contextMenu, this.OnContextMenuClick);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/redo.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_RedoText, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_RedoTextTooltip, REDO, contextMenu, this.OnContextMenuClick);
                separator = new Separator();
                contextMenu.Items.Add(separator);
                this.CreateContextMenuItem("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/sysdrivehelp2.png", Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_Help, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_HelpTextTooltip, HELP, contextMenu, this.OnContextMenuClick);
                editor.ContextMenu = contextMenu;
            }
        }

        /// <summary>
        /// Method: Event listener for Context Menu opened.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The Event arguments.</param>
        private void ContextMenuOpened(object sender, RoutedEventArgs e)
        {
            RefreshContextMenu();
        }

        /// <summary>
        /// Enables or disables the context menu items.
        /// </summary>
        private void RefreshContextMenu()
        {
            if (this.TextEditor.ContextMenu != null)
            {
                foreach (var item in this.TextEditor.ContextMenu.Items)
                {
                    if (!(item is Separator))
                    {
                        CheckMenuItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// Method: Checks the Menu Item in Context Menu.
        /// </summary>
        /// <param name="menuItem">The <see cref="ContextMenu"/> item.</param>
        private void CheckMenuItem(object menuItem)
        {
            MenuItem item = menuItem as MenuItem;
            if (item == null)
            {
                return;
            }

            switch (item.Tag.ToString())
            {
            // Find, Replace and Paste depend only on the read-only state. Cut and Copy also need a
            // selection.
            case FIND:
            case REPLACE:
            case PASTE:
                item.IsEnabled = !this.ReadOnly;
                break;
            case CUT:
            case COPY:
                if (this.ReadOnly)
                {
                    item.IsEnabled = false;
                }
                else
                {
                    if (textEditor.SelectedText.Length > 0)
                    {
                        item.IsEnabled = true;
                    }
                    else
                    {
                        item.IsEnabled = false;
                    }
                }

                break;
            case CALL:
                CheckCallMenuItem(item);
                break;
            case GOTO:
                CheckGotoMenuItem(item);
                break;
            case REDO:
                if (!this.ReadOnly)
                {
                    item.IsEnabled = this.TextEditor.CanRedo;
                }
                else
                {
                    item.IsEnabled = false;
                }

                break;
            case UNDO:
                if (!this.ReadOnly)
                {
                    item.IsEnabled = this.TextEditor.CanUndo;
                }
                else
                {
                    item.IsEnabled = false;
                }

                break;
            }
        }

        /// <summary>
        /// Checks the goto menu item.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        private void CheckGotoMenuItem(MenuItem menuItem)
        {
            // Enabled only when the caret line is a goto and the selection equals, ignoring case,
            // the word right after the first word containing "GOTO". Example: on "goto LOOP",
            // selecting "loop" enables it.
            if (textEditor.SelectedText.Length > 0)
            {
                // indentationTextUtilities is set along with ModuleEditor. Before that, the item
                // keeps its previous state.
                if (indentationTextUtilities != null)
                {
                    string codeLine = textEditor.Document.GetText(textEditor.Document.GetLineByOffset(textEditor.CaretOffset).Offset, textEditor.Document.GetLineByOffset(textEditor.CaretOffset).Length);
                    if (EzSQIndentationTextUtilities.IsGoto(codeLine))
                    {
                        bool nextToken = false;
                        var tokens = codeLine.ToUpperInvariant().Split(new char[] { ' ' });
                        foreach (var token in tokens)
                        {
                            if (nextToken)
                            {
                                if (textEditor.SelectedText.ToUpperInvariant().Equals(token))
                                {
                                    menuItem.IsEnabled = true;
                                    return;
                                }

                                menuItem.IsEnabled = false;
                                return;
                            }

                            if (token.ToUpperInvariant().IndexOf("GOTO") > -1)
                            {
                                nextToken = true;
                            }
                        }
                    }
                    else
                    {
                        menuItem.IsEnabled = false;
                    }
                }
            }
            else
            {
                menuItem.IsEnabled = false;
            }
        }

        /// <summary>
        /// Checks the call menu item.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        private void CheckCallMenuItem(MenuItem menuItem)
        {
            // Enabled only on a call line when the selection names an existing subroutine.
            if (textEditor.SelectedText.Length > 0)
            {
                if (indentationTextUtilities != null)
                {
                    string codeLine = textEditor.Document.GetText(textEditor.Document.GetLineByOffset(textEditor.CaretOffset).Offset, textEditor.Document.GetLineByOffset(textEditor.CaretOffset).Length);
                    if (EzSQIndentationTextUtilities.IsCall(codeLine))
                    {
                        if (ModuleEditor.IsSubroutine(textEditor.SelectedText))
                        {
                            menuItem.IsEnabled = true;
                        }
                        else
                        {
                            menuItem.IsEnabled = false;
                        }
                    }
                    else
                    {
                        menuItem.IsEnabled = false;
                    }
                }
            }
            else
            {
                menuItem.IsEnabled = false;
            }
        }

        /// <summary>
        /// Method: Creates the Menu Item.
        /// </summary>
        /// <param name="packUri">The Uri </param>
        /// <param name="name">The <see cref="Menu"/> item name.</param>
        /// <param name="contextHelp"> The context help for Menu.</param>
        /// <param name="tag">The tag of the item.</param>
        /// <param name="contextMenu">The context menu receiving the item.</param>
        /// <param name="handler">The click handler.</param>
        private void CreateContextMenuItem(string packUri, string name, string contextHelp, string tag, ContextMenu contextMenu, RoutedEventHandler handler)
        {
            MenuItem item = new MenuItem();
            item.Header = name;
            item.Tag = tag;
            item.Click += handler;
            item.ToolTip = contextHelp;
            item.Icon = new Image { Width = 16, Height = 16, Source = new BitmapImage(new Uri(packUri, UriKind.RelativeOrAbsolute)) };
            contextMenu.Items.Add(item);
        }

        /// <summary>
        /// Method: Event listener for Menu items.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="args">The Event arguments.</param>
        private void OnContextMenuClick(object sender, RoutedEventArgs args)
        {
            switch (((MenuItem)sender).Tag.ToString())
            {
            case FIND:
                this.OnFindInText();
                break;
            case REPLACE:
                this.OnReplaceText();
                break;
            case COPY:
                this.OnCopySelectedRegion();
                break;
            case CALL:
                this.OnGoToSubroutine();
                break;
            case GOTO:
                this.OnGoToLabel();
                break;
            case CUT:
                this.OnCutSelectedRegion();
                break;
            case PASTE:
                this.OnPasteSaveSelectedRegion();
                break;
            case UNDO:
                // The undo changes the text, and the TextChanged handler then syncs the unit.
                if (TextEditor.CanUndo)
                {
                    this.textEditor.Undo();
                }

                break;
            case REDO:
                if (TextEditor.CanRedo)
                {
                    this.textEditor.Redo();
                }

                break;
            case START:
                ModuleEditor.FunctionManager.StartExecution();
                break;
            case STOP:
                ModuleEditor.FunctionManager.StopExecution();
                break;
            case HELP:
                this.ModuleEditor.DisplayHelp();
                break;
            }
        }
        #endregion

        /// <summary>
        /// Method: Sets the indentation strategy.
        /// </summary>
        /// <param name="functionManager">The  <see cref="ICAFunctionManager"/>.</param>
        public void SetIndentationStrategy(ICAFunctionManager functionManager)
        {
            // Without a function manager, the default AvalonEdit strategy is used and
            // textDocumentStrategy is left as it was. Comment and indent commands do nothing while
            // it is unset.
            if (functionManager == null)
            {
                this.TextEditor.TextArea.IndentationStrategy = new DefaultIndentationStrategy();

                foldingStrategy = new EzsqBraceFoldingStrategy();
                this.RefreshColorizers();

                InitFolding();
                return;
            }

            EzsqIndentationStrategy indenteStrategy = new EzsqIndentationStrategy(functionManager);
            this.TextEditor.TextArea.IndentationStrategy = indenteStrategy;
            foldingStrategy = new EzsqBraceFoldingStrategy();
            // The same object serves as the indentation strategy and as the transform used by the
            // comment and indent commands.
            textDocumentStrategy = indenteStrategy;
            this.RefreshColorizers();

            // InitFolding creates the timer and the folding manager only once, so repeated calls
            // do not add more.
            InitFolding();
        }

        /// <summary>
        /// Method: Event listener for Text area preview drop.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void TextAreaPreviewDrop(object sender, DragEventArgs e)
        {
            DataObject dataObj = (DataObject)e.Data;
            if (dataObj.ContainsText())
            {
                string text = dataObj.GetText();

                // Dragged entries may end in " ..."; these four characters are cut before the text
                // is matched against a block Index.
                if (text.EndsWith(" ...", StringComparison.Ordinal))
                {
                    text = text.Remove(text.Length - 4);
                }

                // Requires ModuleEditor with a FunctionManager.
                ICABlockDescriptor desc = ModuleEditor.FunctionManager.SupportedFunctions.FirstOrDefault(fb => fb.Index == text);

                if (desc != null)
                {
                    // The snippet is looked up by the descriptor's Name, not by the dragged text.
                    this.SearchSnippet(desc.Name, textEditor);

                    this.TextEditor.Focus();
                    e.Handled = true;
                }
                else
                {
                    // Marked handled even without a match, so unmatched dropped text never lands
                    // in the document.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Method: Prints the text code.
        /// </summary>
        private void Print()
        {
            // Any exception while preparing or printing is shown to the user and not rethrown.
            try
            {
                DriveProgrammingPrintDocument pd = new DriveProgrammingPrintDocument();
                pd.ProgramUnit = this.programUnit;
                pd.Module = ModuleEditor.Module;
                pd.Font = new System.Drawing.Font("consolas", 8);
                pd.TextHeader = ModuleEditor.Context.Properties["OptDeviceName"].ToString();

                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                printDialog.Document = pd;
                printDialog.UseEXDialog = true;
                printDialog.AllowCurrentPage = true;
                printDialog.AllowSomePages = true;

                if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The scope is set only after the user confirms, and cancelling prints
                    // nothing.
                    pd.PrintDocumentScope = PrintDocumentScope.Program;
                    pd.Print();
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Method: Presents the print preview screen.
        /// </summary>
        private void PrintPreview()
        {
            try
            {
                DriveProgrammingPrintDocument pd = new DriveProgrammingPrintDocument();
                pd.ProgramUnit = this.programUnit;
                pd.Module = ModuleEditor.Module;
                pd.Font = new System.Drawing.Font("consolas", 8);
                pd.TextHeader = ModuleEditor.Context.Properties["OptDeviceName"].ToString();

                CXDrivePrintPreviewDialog printPreview = new CXDrivePrintPreviewDialog();
                printPreview.Document = pd;
                printPreview.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// The tool tip used for the hover help.
        /// </summary>
        private System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();

        /// <summary>
        /// Defines the selected keyword.
        /// </summary>
        private string selectedKeyword = string.Empty;

        /// <summary>
        /// Defines the text selected.
        /// </summary>
        private string textSelected = string.Empty;

        /// <summary>
        /// The type of the last selected code completion item.
        /// </summary>
        private CodeCompletionType selectedCodeCompletionType = CodeCompletionType.SubFunction;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextEditorDocument"/> class.
        /// </summary>
        public TextEditorDocument()
        {
            this.InitializeComponent();
        }

        #region IDispose
        /// <summary>
        /// Free all resources allocated.
        /// NOTE FOR ALLL THE DEVELOPER: YOU SHOULD CALL THIS OBJECT DISPOSE
        /// FUNCTION WHEN THE EDITOR IS NO LONGS USED.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDispose

        /// <summary>
        /// Refreshes the error language manager
        /// Call this function to update errors.
        /// </summary>
        public void RefreshErrorLineLayer()
        {
            if (ModuleEditor == null)
            {
                return;
            }

            // Non-empty results draw error lines. No results removes the renderer.
            if (ModuleEditor.CompileResults != null && ModuleEditor.CompileResults.Count > 0)
            {
                RegisterErrorLineManager(this.TextEditor, ModuleEditor.CompileResults);
            }
            else
            {
                RemoveErrorLineManager(this.TextEditor);
            }
        }

        /// <summary>
        /// Update the subroutine name
        /// This routine is called back by the main document.
        /// </summary>
        /// <param name="unitNumber">Unit number of the session document</param>
        /// <param name="previousName">The previous subroutine name.</param>
        /// <param name="name">The new subroutine name.</param>
        public void UpdateSubroutineName(int unitNumber, string previousName, string name)
        {
            this.ReplaceSubroutineName(previousName, name);
        }

        /// <summary>
        /// Method: Defines what line the function should navigation.
        /// </summary>
        /// <param name="result"> The line where the find error function can navigation to.</param>
        public void GoToLine(TextCompilationResult result)
        {
            // Line numbers are 1-based, and values outside the accepted range are ignored.
            if (result.Line < this.textEditor.LineCount && result.Line > 0)
            {
                this.textEditor.ScrollToLine(result.Line);
            }
        }

        /// <summary>
        /// Method: Gets the first logical function block. This is a virtual function in the base class.
        /// </summary>
        /// <returns>The <see cref="ICAFlowchartParseElement"/>.</returns>
        public ICAFlowchartParseElement GetFirstElement()
        {
            // Wraps the unit's first block, which must be an ICAAtomicBlock. An empty unit returns
            // null.
            if (programUnit.Blocks.Count > 0)
            {
                TextParseElement element = new TextParseElement();
                var enumerator = programUnit.Blocks.GetEnumerator();
                enumerator.MoveNext();
                ICAAtomicBlock block = (ICAAtomicBlock)enumerator.Current;
                element.Block = block;
                element.BlockNumber = block.BlockNumber;

                return element;
            }

            return null;
        }

        /// <summary>
        /// Class Invariant.
        /// </summary>
        internal bool Invariant()
        {
            if (this.TextEditor == null)
            {
                return false;
            }

            if (this.TextEditor.Text == ((TextCompilationUnit)ProgramUnit).Code)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method: Loads the highlighting definitions
        /// This function loads the highlighter assuming a convention:
        ///    The highlighter is in the same namespace as this class, contain the language
        ///    name in its suffix followed by ".xshd".
        ///    For example: XYZHighlighting.xshd.
        /// </summary>
        /// <param name="editor">The Text Editor.</param>
        /// <param name="language">The language.</param>
        private static void LoadHighlightingDefinition(TextEditor editor, LanguageSupported language)
        {
            IHighlightingDefinition highlightingDefinition;

            // The resource is looked up in the assembly of SnippetManagerFactory, not this one.
            // For LanguageSupported.Text the name ends in "TextHighlighting.xshd".
            using (Stream stream = typeof(SnippetManagerFactory).Assembly.GetManifestResourceStream(string.Format("Omron.Controls.TextEditor.Highlighting.{0}Highlighting.xshd", language.ToString())))
            {
                if (stream == null)
                {
                    // A missing definition throws rather than leaving the editor uncoloured.
                    throw new InvalidOperationException("Could not find embedded resource");
                }

                using (XmlReader reader = new XmlTextReader(stream))
                {
                    highlightingDefinition = HighlightingLoader.Load(reader, HighlightingManager.Instance);
                }
            }

            // and register it in the HighlightingManager
            HighlightingManager.Instance.RegisterHighlighting(language.ToString(), new string[] { ".driveprogram" }, highlightingDefinition);
            editor.SyntaxHighlighting = highlightingDefinition;
        }

        /// <summary>
        /// Method: Initializes the text editor.
        /// </summary>
        /// <param name="editor">The editor.</param>
        private void InitTextEditor(TextEditor editor)
        {
            editor.FontFamily = new FontFamily(DefaultFont);
            editor.Background = Brushes.White;
            editor.FontSize = 13;

            // Requires ModuleEditor.FunctionManager.CompilationManager.
            var languageValue = ModuleEditor.FunctionManager.CompilationManager.ProgramLanguage;
            LoadHighlightingDefinition(editor, languageValue);
            // Each handler is removed before it is added, because the ModuleEditor setter calls
            // this every time it is assigned. Removing a handler that is not attached does
            // nothing, so no handler runs twice.
            editor.TextArea.PreviewDrop -= new DragEventHandler(this.TextAreaPreviewDrop);
            editor.TextArea.PreviewDrop += new DragEventHandler(this.TextAreaPreviewDrop);

            editor.TextArea.PreviewKeyDown -= new KeyEventHandler(this.TextAreaPreviewKeyDown);
            editor.TextArea.PreviewKeyDown += new KeyEventHandler(this.TextAreaPreviewKeyDown);

            editor.MouseLeftButtonDown -= new MouseButtonEventHandler(this.TextAreaMouseLeftButtonUp);
            editor.MouseLeftButtonDown += new MouseButtonEventHandler(this.TextAreaMouseLeftButtonUp);

            editor.TextArea.TextEntering -= new TextCompositionEventHandler(this.TextEditorTextAreaTextEntering);
            editor.TextArea.TextEntering += new TextCompositionEventHandler(this.TextEditorTextAreaTextEntering);

            editor.TextArea.TextEntered -= new TextCompositionEventHandler(this.TextEditorTextAreaTextEntered);
            editor.TextArea.TextEntered += new TextCompositionEventHandler(this.TextEditorTextAreaTextEntered);

            editor.MouseHover -= new MouseEventHandler(this.TextEditorMouseHover);
            editor.MouseHover += new MouseEventHandler(this.TextEditorMouseHover);

            editor.MouseHoverStopped -= new MouseEventHandler(this.TextEditorMouseHoverStopped);
            editor.MouseHoverStopped += new MouseEventHandler(this.TextEditorMouseHoverStopped);

            editor.ContextMenuOpening -= new ContextMenuEventHandler(this.EditorContextMenuOpening);
            editor.ContextMenuOpening += new ContextMenuEventHandler(this.EditorContextMenuOpening);

            editor.ContextMenuClosing -= new ContextMenuEventHandler(this.EditorContextMenuClosing);
            editor.ContextMenuClosing += new ContextMenuEventHandler(this.EditorContextMenuClosing);

            editor.TextArea.SelectionChanged -= new EventHandler(this.TextAreaSelectionChanged);
            editor.TextArea.SelectionChanged += new EventHandler(this.TextAreaSelectionChanged);

            editor.TextChanged -= new EventHandler(this.EditorTextChanged);
            editor.TextChanged += new EventHandler(this.EditorTextChanged);

            foldingStrategy = new EzsqBraceFoldingStrategy();

            editor.ShowLineNumbers = true;

            this.SetContextMenu(editor);
        }

        /// <summary>
        /// Method: Synchronizes the Data Model.
        /// </summary>
        private void SynchroDataModel()
        {
            ICATextCompilationUnit model = (ICATextCompilationUnit)this.ProgramUnit;

            if (model != null)
            {
                // Error lines refer to the text that was compiled, so they are dropped as soon as
                // the text changes.
                RemoveErrorLineManager(textEditor);
                model.Code = this.TextEditor.Text;
            }

            if (this.ModuleEditor != null)
            {
                // The module editor is notified even when there is no unit.
                this.ModuleEditor.OnProgramChanged();
            }
        }

        /// <summary>
        /// Method: Updates the Module Editor.
        /// </summary>
        private void UpdateModuleEditor()
        {
            if (this.ModuleEditor != null && this.ModuleEditor.CompileResults != null)
            {
                // Results are cleared first so that RefreshErrorLineLayer below finds none and
                // removes the error highlighting.
                this.ModuleEditor.CompileResults.Clear();
                this.ModuleEditor.ClearLog();
            }

            this.RefreshErrorLineLayer();
            // ModuleEditor must be set from here on.
            this.ModuleEditor.ParseAlias();
            // Colorizers refresh after ParseAlias so new alias names are coloured.
            this.RefreshColorizers();
        }

        /// <summary>
        /// Defines what  the function should do when a Subroutine is called.
        /// </summary>
        private void OnGoToSubroutine()
        {
            if (textEditor.SelectedText.Length > 0)
            {
                bool catched = false;
                // Each space-separated word of the selection is tried in order, and the first that
                // names a subroutine wins.
                string[] subs = textEditor.SelectedText.Split(new char[] { ' ' });
                // Subroutines are looked up under the main program. A subroutine passes its
                // parent's number and the main program passes its own.
                int parentNumber = this.programUnit.IsSubroutine ? programUnit.ParentUnitNumber : ProgramUnit.UnitNumber;
                for (int indSubs = 0; indSubs < subs.Length; indSubs++)
                {
                    if (ModuleEditor.MoveToSubroutine(subs[indSubs], parentNumber))
                    {
                        catched = true;
                        break;
                    }
                }

                if (!catched)
                {
                    MessageBox.ShowInfo(string.Format(CultureInfo.CurrentUICulture, Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_AlertSubroutineNotFound, textEditor.SelectedText));
                }
            }
        }

        /// <summary>
        /// Register the error handler
        /// This function is common to the document. The inherited class should have not necessity to
        /// change this function.
        /// </summary>
        private void RegisterErrorLineManager(TextEditor editor, ICollection<ICACompilationResult> errors)
        {
            if (errorBackgroundRenderer == null)
            {
                errorBackgroundRenderer = new ErrorBackgroundRender();
            }

            // The renderer gets this unit's number along with the results.
            errorBackgroundRenderer.CurrentUnitNumber = ProgramUnit.UnitNumber;
            errorBackgroundRenderer.Refresh(errors);

            // The renderer is added once. Index 0 makes it draw before the background renderers
            // already present.
            if (!editor.TextArea.TextView.BackgroundRenderers.Contains(errorBackgroundRenderer))
            {
                editor.TextArea.TextView.BackgroundRenderers.Insert(0, errorBackgroundRenderer);
            }

            // Redraws so new results show without waiting for an edit.
            editor.TextArea.TextView.Redraw();
        }

        /// <summary>
        /// Remove the error handler from avalon editor.
        /// </summary>
        private void RemoveErrorLineManager(TextEditor editor)
        {
            if (editor.TextArea.TextView.BackgroundRenderers.Contains(errorBackgroundRenderer))
            {
                editor.TextArea.TextView.BackgroundRenderers.Remove(errorBackgroundRenderer);
            }
        }

        /// <summary>
        /// Replaces the name of the subroutine.
        /// </summary>
        /// <param name="previousName">Previous name.</param>
        /// <param name="name">New subroutine name.</param>
        private void ReplaceSubroutineName(String previousName, String name)
        {
            if (previousName == null || name == null)
            {
                return;
            }

            // Matches "call", whitespace, the old name, then either whitespace or a quote-started
            // comment. The match of "call" is case-sensitive. The rewrite keeps the trailing part
            // and reduces the gap after call to one space. Example, renaming A to B: "call   A 'x"
            // becomes "call B 'x".
            Regex r = new Regex("(call\\s+" + previousName + ")(\\s+|\\s*'\\w*\\s*|'\\w*\\s*)");

            string newCode = r.Replace(this.TextEditor.Text, m => "call " + name + m.Groups[2]);

            // The unit is updated here as well as through TextChanged, so it holds the new code
            // even before the event runs.
            this.TextEditor.Text = newCode;

            ((TextCompilationUnit)this.programUnit).Code = newCode;
        }

        /// <summary>
        /// Dispose method used to check if the handle is alive
        /// and release resources.
        /// </summary>
        /// <param name="disposing">If true, dispose managed resources.</param>
        private void Dispose(bool disposing)
        {
            // Runs once. A second call would find textEditor null.
            if (!this.disposed)
            {
                if (foldingUpdateTimer != null && foldingUpdateTimer.IsEnabled)
                {
                    foldingUpdateTimer.Stop();
                    foldingUpdateTimer.Tick -= FoldingUpdateTimerTick;
                }

                if (foldingManager != null)
                {
                    FoldingManager.Uninstall(foldingManager);
                    foldingManager = null;
                }

                // Handlers are detached so the editor no longer calls into this document.
                textEditor.SyntaxHighlighting = null;
                textEditor.TextArea.SelectionChanged -= new EventHandler(this.TextAreaSelectionChanged);
                textEditor.TextArea.TextEntering -= new TextCompositionEventHandler(this.TextEditorTextAreaTextEntering);
                textEditor.TextArea.TextEntered -= new TextCompositionEventHandler(this.TextEditorTextAreaTextEntered);
                textEditor.TextArea.PreviewDrop -= new DragEventHandler(this.TextAreaPreviewDrop);
                textEditor.TextArea.PreviewKeyDown -= new KeyEventHandler(this.TextAreaPreviewKeyDown);
                textEditor.MouseHover -= new MouseEventHandler(this.TextEditorMouseHover);
                textEditor.MouseHoverStopped -= new MouseEventHandler(this.TextEditorMouseHoverStopped);
                textEditor.MouseLeftButtonDown -= new MouseButtonEventHandler(this.TextAreaMouseLeftButtonUp);
                textEditor.ContextMenuOpening -= new ContextMenuEventHandler(this.EditorContextMenuOpening);
                textEditor.ContextMenuClosing -= new ContextMenuEventHandler(this.EditorContextMenuClosing);
                textEditor.TextArea.SelectionChanged -= new EventHandler(this.TextAreaSelectionChanged);
                textEditor.TextChanged -= new EventHandler(this.EditorTextChanged);

                // remove the WindowProc
                HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
                // FromVisual returns null when the tab is not in a window, and then no hook is
                // removed.
                if (source != null)
                {
                    source.RemoveHook(WndProc);
                }

                this.disposed = true;
                this.textEditor.Clear();
                // From here on textEditor is null. Handlers that can still fire, such as the
                // completion window's Closed handler and the folding timer, check for that.
                this.textEditor = null;
                EventSuppressor t = new EventSuppressor(this);
                t.Suppress();
            }
        }

        #region Keyboard Handling
        /// <summary>
        /// Key Up message.
        /// </summary>
        private const int WMKEYUP = 0x101;

        /// <summary>
        /// Key Down message.
        /// </summary>
        private const int WMKEYDOWN = 0x100;

        /// <summary>
        /// Key Up.
        /// </summary>
        private Key keyUp;

        /// <summary>
        /// Key Previous.
        /// </summary>
        private Key keyPrevious;

        /// <summary>
        /// The Window function which hooks the WM message handler.
        /// </summary>
        /// <param name="hwnd">Window Handler.</param>
        /// <param name="msg">Param message.</param>
        /// <param name="paramFirst">First param.</param>
        /// <param name="paramTwo">Second Param.</param>
        /// <param name="handled">If true, shortcut is handled.</param>
        /// <returns>Pointer being passed.</returns>
        private IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr paramFirst, IntPtr paramTwo, ref bool handled)
        {
            // The hook sits on the window's message loop, so it also sees keys meant for other
            // documents. Each action checks that this unit is the module's current editor. Key
            // down records the last key so that a later Z key up can be recognised as Ctrl+Z.
            if (msg == WMKEYUP)
            {
                keyUp = KeyInterop.KeyFromVirtualKey(paramFirst.ToInt32());
                if (keyPrevious == Key.LeftCtrl || keyPrevious == Key.RightCtrl)
                {
                    if (keyUp == Key.Z)
                    {
                        int unitNumber = ModuleEditor.CurrentEditor.ProgramUnit.UnitNumber;
                        if (unitNumber.Equals(this.ProgramUnit.UnitNumber))
                        {
                            // check what document is active, and check its unumber
                            this.ExecuteCommand(StandardCommands.Undo);
                        }
                    }
                }
                else if (keyUp == Key.Delete || keyUp == Key.Tab || keyUp == Key.Back)
                {
                    // Key ups of Delete, Tab and Backspace copy the current text into the unit.
                    int unitNumber = ModuleEditor.CurrentEditor.ProgramUnit.UnitNumber;
                    if (unitNumber.Equals(this.ProgramUnit.UnitNumber))
                    {
                        ((TextCompilationUnit)this.ProgramUnit).Code = this.textEditor.Text;
                    }
                }
            }
            else if (msg == WMKEYDOWN)
            {
                keyPrevious = KeyInterop.KeyFromVirtualKey(paramFirst.ToInt32());
            }

            // The message is passed on to the module editor, and its result and handled flag are
            // returned. Without a module editor the result is zero.
            if (ModuleEditor != null)
            {
                return ModuleEditor.WndProc(hwnd, msg, paramFirst, paramTwo, ref handled);
            }

            return new IntPtr(0);
        }

        #endregion Keyboard Handling

        #region Text Editor Entering Handling
        /// <summary>
        /// Method: Shows the code completion window.
        /// </summary>
        /// <param name="token">The keyword which were typed.</param>
        /// <param name="line">The text line.</param>
        /// <param name="insertedChar">The inserted char.</param>
        private void ShowCodeCompletionWindow(string token, DocumentLine line, string insertedChar)
        {
            NumberOfInsertionChars = 0;
            selectedKeyword = string.Empty;
            // Tokens starting with "#" get no list, except "#alias".
            if (token.StartsWith("#", StringComparison.OrdinalIgnoreCase) && !token.ToUpperInvariant().Equals("#alias".ToUpperInvariant()))
            {
                return;
            }

            IList<ICompletionData> codeCompletionList = null;
            // An empty token lists every command and label. Otherwise the factory picks the
            // strategy for the token.
            if (token.Length == 0)
            {
                // display a set of commands
                codeCompletionList = DisplayTokenListInCompletionWindow();
            }
            else
            {
                // display the completion list of the token
                ICodeCompletionStrategy codeCompletionStrategy = CodeCompletionManagerFactory.Instance.GetCodeCompletionStrategy(token, ModuleEditor.Module, this.ProgramUnit, ModuleEditor.FunctionManager);
                codeCompletionStrategy.FunctionManager = ModuleEditor.FunctionManager;
                codeCompletionList = codeCompletionStrategy.GetCompletionDataList();
            }

            OpenCompletionWindow(codeCompletionList, insertedChar);
        }

        /// <summary>
        /// Method: Opens the completion window.
        /// </summary>
        /// <param name="codeCompletionList">List of Code Completion.</param>
        /// <param name="insertedChar">The inserted char.</param>
        private void OpenCompletionWindow(IList<ICompletionData> codeCompletionList, string insertedChar)
        {
            // An empty list opens no window and leaves any open window as it is.
            if (codeCompletionList.Count == 0)
            {
                return;
            }

            selectedCodeCompletionType = CodeCompletionType.Undefined;
            // Only one completion window exists at a time. Its insertion handler is detached
            // before Close. Close still raises that window's Closed handler, so
            // DetachCompletionWindow runs for the old window.
            if (completionWindow != null)
            {
                completionWindow.CompletionList.InsertionRequested -= new EventHandler(this.CompletionListInsertionRequested);
                completionWindow.Close();
                completionWindow = null;
            }

            completionWindow = new CompletionWindow(textEditor.TextArea);
            completionWindow.CompletionList.IsFiltering = true;
            completionWindow.CloseAutomatically = true;

            UIHelper.SetWindowOwner(this, completionWindow);

            // WPF allows AllowsTransparency only with WindowStyle None, and only before the window
            // is shown. These settings must stay together and ahead of Show.
            completionWindow.AllowsTransparency = true;
            completionWindow.WindowStyle = WindowStyle.None;
            completionWindow.Background = new SolidColorBrush(Colors.Transparent);

            foreach (var item in codeCompletionList)
            {
                completionWindow.CompletionList.CompletionData.Add(item);
            }

            // Removing before adding keeps a single subscription. Removing a handler that is not
            // attached does nothing.
            completionWindow.CompletionList.InsertionRequested -= new EventHandler(this.CompletionListInsertionRequested);
            completionWindow.CompletionList.InsertionRequested += new EventHandler(this.CompletionListInsertionRequested);

            completionWindow.Show();

            // Closing runs DetachCompletionWindow, which stores the picked item in
            // selectedKeyword, selectedCodeCompletionType and lastCompletionData.
            // CompletionListInsertionRequested and SelectSnippet read those fields.
            completionWindow.Closed += (object sender, EventArgs e) =>
            {
                this.DetachCompletionWindow();
            };
        }

        /// <summary>
        /// Sets the first item
        /// Sets the first item of the code completion window.
        /// </summary>
        /// <param name="insertedChar">The inserted Char.</param>
        /// <param name="word">The token word.</param>
        /// <param name="lastToken">The last token.</param>
        private void SetFirstItem(string insertedChar, string word, string lastToken)
        {
            if (completionWindow != null)
            {
                if (completionWindow.CompletionList.SelectedItem == null)
                {
                    completionWindow.CompletionList.SelectedItem = null;
                }

                // A single item equal to the last token turns filtering off, so further typing
                // cannot filter the only entry away. The list is then rebound to its full data.
                if (completionWindow.CompletionList.CompletionData.Count == 1)
                {
                    if (completionWindow.CompletionList.CompletionData[0].Text.Equals(lastToken, StringComparison.Ordinal))
                    {
                        completionWindow.CompletionList.IsFiltering = false;
                    }

                    completionWindow.CompletionList.ListBox.ItemsSource = completionWindow.CompletionList.CompletionData;
                    return;
                }

                // Otherwise the first item whose text equals the word, ignoring case, is selected.
                // Failing that, the first visible item containing the typed character is selected.
                foreach (var completionData in completionWindow.CompletionList.CompletionData)
                {
                    if (completionData.Text.Equals(word, StringComparison.OrdinalIgnoreCase))
                    {
                        completionWindow.CompletionList.SelectedItem = completionData;
                        return;
                    }
                }

                foreach (var item in completionWindow.CompletionList.ListBox.Items)
                {
                    ICompletionData completionData = item as ICompletionData;
                    if (completionData != null && completionData.Text.IndexOf(insertedChar) > -1)
                    {
                        completionWindow.CompletionList.SelectedItem = completionData;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Method: Opens the auto complete window.
        /// </summary>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        /// <param name="textArea"> The <see cref="TextArea"/> instance.</param>
        private void OpenAutoCompleteWindow(TextCompositionEventArgs e, TextArea textArea)
        {
            // While an open window still shows items or a selection, typing only filters that
            // list. A new lookup runs only in the single-item cases below.
            bool processToken = true;
            if (completionWindow != null)
            {
                if (completionWindow.CompletionList.ListBox.Items.Count > 0 || completionWindow.CompletionList.SelectedItem != null)
                {
                    processToken = false;
                    if (completionWindow.CompletionList.ListBox.Items.Count == 1)
                    {
                        var selectedItem = completionWindow.CompletionList.SelectedItem;
                        if (selectedItem != null)
                        {
                            // The single remaining item matches the line's only word, so the word
                            // is complete: the window closes and nothing else happens.
                            if (this.CheckTokenWithStartTokenInCurrentLine(selectedItem.Text))
                            {
                                this.NumberOfInsertionChars = 0;
                                if (this.completionWindow != null)
                                {
                                    this.completionWindow.Close();
                                    this.completionWindow = null;
                                    return;
                                }
                            }

                            // On an "#alias" line with three words, a new lookup starts even
                            // though an item is showing.
                            if (IsAliasNameSet(textArea))
                            {
                                processToken = true;
                            }
                        }
                        else
                        {
                            // One item with none selected also starts a new lookup.
                            processToken = true;
                        }
                    }
                }
            }

            if (processToken)
            {
                this.OpenAutoCompleteWindow(textArea, e);
            }
        }

        /// <summary>
        /// Method: Gets the first token.
        /// </summary>
        /// <param name="textArea">The text area.</param>
        /// <returns>The first token.</returns>
        private string GetFirstToken(TextArea textArea)
        {
            // selectedKeyword becomes the line's start word when there is one, and "goto" when
            // that is the line's last word. If neither applies, it keeps the value set before the
            // call.
            DocumentLine line = textArea.Document.GetLineByNumber(textArea.Caret.Line);
            string strLine = textArea.Document.GetText(line.Offset, line.Length);
            string token = TextEditorTextUtilities.StartWord(strLine);
            if (token.Length > 0)
            {
                this.selectedKeyword = token;
            }

            var words = strLine.Trim().Split(new char[] { ' ' });
            var lastToken = words.Last();
            if (lastToken.Equals("goto", StringComparison.OrdinalIgnoreCase))
            {
                selectedKeyword = lastToken;
            }

            return selectedKeyword;
        }

        /// <summary>
        /// Method: Determines whether the code is to assigned alias name.
        /// </summary>
        /// <param name="textArea">The text area.</param>
        /// <returns>True if the code is to assigned an alias name, false otherwise.</returns>
        private static bool IsAliasNameSet(TextArea textArea)
        {
            // True only on an "#alias" line of exactly three space-separated words. Two spaces in
            // a row count as an extra empty word.
            DocumentLine line = textArea.Document.GetLineByNumber(textArea.Caret.Line);
            string codeLine = textArea.Document.GetText(line.Offset, line.Length);
            string token = TextEditorTextUtilities.StartWord(codeLine);
            if (token.Equals("#alias", StringComparison.OrdinalIgnoreCase))
            {
                string[] words = codeLine.Trim().Split(new char[] { ' ' });

                // We can positive that exist 3 tokens.
                if (words.Length == 3)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Opens the auto complete window.
        /// </summary>
        /// <param name="textArea">The text area.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void OpenAutoCompleteWindow(TextArea textArea, TextCompositionEventArgs e)
        {
            bool hasUnary = false;
            bool isLastTokenSplit = false;
            DocumentLine line = textEditor.Document.GetLineByOffset(textEditor.CaretOffset);
            string textLine = textEditor.Document.GetText(line.Offset, line.Length);
            List<String> tokens = this.SplitLine(ref hasUnary, ref isLastTokenSplit, textLine);
            // An empty list means the line is blank or holds only unary operators. Only the blank
            // case opens the full command list.
            if (tokens.Count == 0)
            {
                if (hasUnary)
                {
                    return;
                }

                selectedKeyword = string.Empty;
                this.ShowCodeCompletionWindow(selectedKeyword, line, e.Text);
                return;
            }

            string textInLine = textLine.Trim();

            string token = string.Empty;

            token = tokens[tokens.Count - 1];

            // tokenPos + 1 is the index in tokens of the word under the caret. When the caret is
            // in or after the last word, the last token is kept.
            int tokenPos = CalculatePosition(textLine, hasUnary, line.Offset, this.TextEditor.CaretOffset);
            if (tokens.Count != tokenPos + 1)
            {
                if (tokenPos < tokens.Count)
                {
                    token = (tokens[tokenPos + 1]);
                }
            }

            // A goto or call under the caret, after at least one other word, opens the list for
            // that keyword. Any goto or call in a line with other words returns here and skips the
            // request below.
            if (token.Equals("goto", StringComparison.OrdinalIgnoreCase) || token.Equals("call", StringComparison.OrdinalIgnoreCase))
            {
                if (tokens.Count > 1)
                {
                    if (tokens.Count == tokenPos + 1)
                    {
                        selectedKeyword = token;
                        this.ShowCodeCompletionWindow(selectedKeyword, line, e.Text);
                    }

                    return;
                }
            }

            // The count is reset before GetFirstToken. GetFirstToken leaves selectedKeyword
            // unchanged when the line has neither a start word nor a trailing goto.
            NumberOfInsertionChars = 0;
            GetFirstToken(textArea);
            if (selectedKeyword.Length > 0)
            {
                EzSQCompilerManager compilerManager = ModuleEditor.CompilerManager as EzSQCompilerManager;
                RetrieveCompleteDataRequest request = new RetrieveCompleteDataRequest();

                request.FunctionManager = ModuleEditor.FunctionManager;
                request.Token = selectedKeyword;
                request.LastToken = token;
                request.Position = tokenPos;
                request.ProgramUnit = this.ProgramUnit;
                request.Alias = compilerManager.Alias;
                request.HasUnaryOperator = hasUnary;
                request.Line = textInLine;
                request.Typed = e.Text;
                // AfterEntry is false only in the main program, on lines above its first Sub line
                // or anywhere when no such line exists.
                request.AfterEntry = !this.AliasDefinitionPreviousEntryMethod(line, this.programUnit);

                this.ShowCodeCompletionWindow(request);
            }
        }

        /// <summary>
        /// Method: Defines what should be done when the completion
        /// List insertion is requested.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The Event arguments.</param>
        private void CompletionListInsertionRequested(object sender, EventArgs e)
        {
            // Nothing was chosen, so the typed-character count is dropped and the text is left
            // alone.
            if (selectedKeyword.Length == 0)
            {
                NumberOfInsertionChars = 0;
                return;
            }

            ISnippetManager snippetManager = SnippetManagerFactory.Create(ModuleEditor.Device);

            // The typed word must be removed first, because the insertion happens at the caret
            // position this leaves.
            this.CalculateInsertionPosition();

            this.SelectSnippet(snippetManager);

            // Stores the new text in the unit and clears the per-completion state.
            UpdateDataModel();
        }

        /// <summary>
        /// Method: Calculates the insertion position.
        /// </summary>
        private void CalculateInsertionPosition()
        {
            // Removes the word being completed before the chosen item is inserted. The typed count
            // is raised to the run back to the previous space, tab or line feed, so a word typed
            // partly before the count was reset is still removed whole. Example: in "  MOV" with
            // the caret at the end and a count of 3, the caret moves to M, three characters go,
            // and no space is added because a space precedes them.
            int numberOfInsertedChar = RetrievePreviousTabOrNewLine();
            if (numberOfInsertedChar > NumberOfInsertionChars)
            {
                NumberOfInsertionChars = numberOfInsertedChar;
            }

            // The offset is clamped at 0 so a count larger than the caret offset cannot move the
            // caret before the document start.
            int textOffset = Math.Max(0, textEditor.CaretOffset - NumberOfInsertionChars);
            textEditor.CaretOffset = textOffset;

            int position = textOffset + numberOfInsertionChars;
            int charToRemove = 0;
            // Counts the non-whitespace characters after the typed part, up to the next space, tab
            // or line break. They join the removal only when there are more of them than the typed
            // count.
            while (position < this.TextEditor.Text.Length)
            {
                char c = this.TextEditor.Document.GetCharAt(position);
                if (c == ' ' || c == '\r' || c == '\n' || c == '\t')
                {
                    break; // we found a white space or new line char code
                }
                else
                {
                    charToRemove++;
                }

                position++;
            }

            if (charToRemove > NumberOfInsertionChars)
            {
                NumberOfInsertionChars += charToRemove;
            }

            textEditor.Document.Remove(textEditor.CaretOffset, NumberOfInsertionChars);

            // If the character before the insertion point is not whitespace, a space is inserted
            // so the keyword does not merge with it. Nothing is added when the character checked
            // is at offset 0.
            textOffset = Math.Max(0, textEditor.CaretOffset - 1);

            if (textOffset > 0)
            {
                char c = this.TextEditor.Document.GetCharAt(textOffset);
                if (c != ' ' && c != '\r' && c != '\n' && c != '\t')
                {
                    textEditor.Document.Insert(textEditor.CaretOffset, " ");
                    textEditor.CaretOffset += 1;
                }
            }
        }

        /// <summary>
        /// Update text code into the model
        /// and reset internal states.
        /// </summary>
        private void UpdateDataModel()
        {
            DocumentLine line = textEditor.Document.GetLineByOffset(textEditor.CaretOffset);

            if (textEditor.Document.GetText(line.Offset, line.Length).Trim().StartsWith("#alias", StringComparison.OrdinalIgnoreCase))
            {
                UpdateModuleEditor();
            }

            ((TextCompilationUnit)this.programUnit).Code = textEditor.Text;

            this.selectedKeyword = string.Empty;
            this.NumberOfInsertionChars = 0;
        }

        /// <summary>
        /// Show the code completion window.
        /// </summary>
        /// <param name="request"> The <see cref="RetrieveCompleteDataRequest"/></param>
        private void ShowCodeCompletionWindow(RetrieveCompleteDataRequest request)
        {
            ICodeCompletionStrategy codeCompletionStrategy = CodeCompletionManagerFactory.Instance.GetCodeCompletionStrategy(request.Token, ModuleEditor.Module, this.ProgramUnit, ModuleEditor.FunctionManager);
            
            // this check is required to the auto-complete only happen when there is alias name
            // we use it as a heuristic for the begining of the file
            if (request.Position < 0 && !codeCompletionStrategy.IsEntryDefined(request.Line))
            {
                // in this case we need to display the available functions
                // in the function editor window
                if (completionWindow == null)
                {
                    this.OpenCompletionWindow(codeCompletionStrategy.GetCompletionDataList(request, true), request.Typed);
                }
                else
                {
                    // check if the completion window has any items
                    if (completionWindow.CompletionList.ListBox.Items.Count == 0)
                    {
                        completionWindow.Close();
                        completionWindow = null;
                    }
                }
            }
            else
            {
                NumberOfInsertionChars = 0;
                selectedKeyword = string.Empty;
                selectedCodeCompletionType = CodeCompletionType.Undefined;

                codeCompletionStrategy.FunctionManager = ModuleEditor.FunctionManager;
                codeCompletionStrategy.CurrentUnit = this.ProgramUnit;
                IList<ICompletionData> codeCompletionList = codeCompletionStrategy.GetCompletionDataList(request);
                if (codeCompletionList.Count == 0)
                {
                    if (completionWindow != null)
                    {
                        this.completionWindow.Close();
                        completionWindow = null;
                    }

                    return;
                }

                OpenCompletionWindow(codeCompletionList, string.Empty);
                SetFirstItem(request.Typed, request.Token, request.LastToken);
            }
        }

        /// <summary>
        /// Method: Defines what should be done when a completion
        /// window is detached.
        /// </summary>
        private void DetachCompletionWindow()
        {
            // when text code change, the text editor is set null
            // when supress event is called.
            if (this.textEditor == null)
            {
                completionWindow.CompletionList.InsertionRequested -= new EventHandler(this.CompletionListInsertionRequested);
                completionWindow = null;
                return;
            }

            // The word at the caret decides what is stored. An integer is kept as literal text of
            // type Device, with no completion data.
            int charsToRemove = RetrievePreviousWhite();
            string text = this.TextEditor.Document.GetText(this.TextEditor.CaretOffset - charsToRemove, charsToRemove);

            int number = 0;
            if (!int.TryParse(text, out number))
            {
                if (this.completionWindow != null)
                {
                    // A selected item stores its keyword, its type and the item itself for
                    // SelectSnippet.
                    CompletionData data = this.completionWindow.CompletionList.SelectedItem as CompletionData;

                    if (data != null)
                    {
                            this.GetDataText(data);
                            this.selectedCodeCompletionType = data.CodeCompletionType;
                            lastCompletionData = data;
                    }
                    else
                    {
                        if (this.completionWindow.CompletionList.ListBox.Items.Count == 1)
                        {
                            // this case is when something similar has been typed
                            // and the completion window is going to be show it,
                            // otherwise the window is closed and any compilation information
                            // is lost. we need to set the selectedKeyword variable.
                            data = this.completionWindow.CompletionList.ListBox.Items[0] as CompletionData;
                            this.GetDataText(data);
                            this.selectedCodeCompletionType = data.CodeCompletionType;
                            lastCompletionData = data;
                        }
                    }
                }
                else
                {
                    // With no window left, the raw word is kept as Device type and inserted
                    // verbatim.
                    selectedKeyword = text;
                    this.selectedCodeCompletionType = CodeCompletionType.Device;
                    lastCompletionData = null;
                }
            }
            else
            {
                selectedKeyword = text.Trim();
                this.selectedCodeCompletionType = CodeCompletionType.Device;
                lastCompletionData = null;
            }

            // Detached so a closed window can no longer request insertions.
            if (completionWindow != null)
            {
                completionWindow.CompletionList.InsertionRequested -= new EventHandler(this.CompletionListInsertionRequested);
                completionWindow = null;
            }
        }

        /// <summary>
        /// Stores in selectedKeyword the string that SelectSnippet later inserts or looks up a
        /// snippet for.
        /// </summary>
        private void GetDataText(CompletionData data)
        {
            // the following code is used for alias / alias name
            if (data.CodeCompletionType == CodeCompletionType.Alias || data.CodeCompletionType == CodeCompletionType.AliasName)
            {
                // in this case as we are sending an special data we must insert in the code
                // the Token. The Text property is used for display purposses only
                selectedKeyword = data.Token;
            }
            else
            {
                // in this case we are using common keywords
                selectedKeyword = data.Text;
            }
        }

        /// <summary>
        /// Method: Display tokens in the Completion Window.
        /// </summary>
        /// <returns>The <see cref="ICompletionData"/>.</returns>
        private List<ICompletionData> DisplayTokenListInCompletionWindow()
        {
            List<ICompletionData> completionData = new List<ICompletionData>();

            if (ModuleEditor.FunctionManager.CompilationManager != null)
            {
                // Only Command and Label words are listed, sorted ignoring case. Without a
                // compilation manager the list is empty, and OpenCompletionWindow then opens
                // nothing.
                List<ReservedWord> functions = ModuleEditor.FunctionManager.CompilationManager.ReservedWords.Where(reservedList => reservedList.ReservedType == ReservedWordType.Command || reservedList.ReservedType == ReservedWordType.Label).ToList();

                if (functions.Count == 0)
                {
                    return completionData;
                }

                functions.Sort((w, y) => string.Compare(w.Token, y.Token, StringComparison.OrdinalIgnoreCase));

                foreach (var value in functions)
                {
                    CompletionData data = new CompletionData(value.Token, CodeCompletionType.Command, LanguageSupported.Text);
                    data.Help = value.Token;
                    completionData.Add(data);
                }
            }

            return completionData;
        }

        /// <summary>
        /// Method: Closes the code completion window.
        /// </summary>
        private void CloseCompletionWindow()
        {
            if (completionWindow != null)
            {
                // Close raises Closed, whose handler clears the field.
                this.completionWindow.Close();
            }
        }

        /// <summary>
        /// Calculates the position.
        /// </summary>
        /// <param name="line">The text line.</param>
        /// <param name="hasUnaryOperator">True if there is an unary operator in text line.</param>
        /// <param name="offSet">The offset of the line.</param>
        /// <param name="caretOffset">The caret offset.</param>
        /// <returns>The position.</returns>
        private int CalculatePosition(string line, bool hasUnaryOperator, int offSet, int caretOffset)
        {
            // It should have changed the tab for several espace characters as the
            // offset would be calculated also spaces and this would not represent
            // the index of the string array.
            string withoutTabLine = line.Replace('\t', ' ').TrimStart(new char[] { ' ' });
            // Returns the index of the word under the caret minus one. It is -1 while the caret is
            // in the first word, 0 in the second, and so on. A run of spaces before the caret
            // counts once. Example: for "MOVE  10", a caret right after "MOVE" gives -1 and a
            // caret at the end gives 0.
            int positionComputer = 0;
            // This is the number of leading spaces and tabs that were trimmed, so indexes in the
            // trimmed text can be compared with document offsets.
            int identSize = Math.Max(0, line.Length - withoutTabLine.Length);
            bool flagLastSpace = false;

            List<String> allUnaryOp =
                ModuleEditor.CompilerManager.ReservedWords
                .Where(listOfUnaryOperators => listOfUnaryOperators.ReservedType == ReservedWordType.UnaryOperator)
                .Select(listOfUnaryOperators => listOfUnaryOperators.Token)
                .ToList();

            foreach (String unaryOp in allUnaryOp)
            {
                // A line ending in a unary operator and a space gets one less. This matches
                // SplitLine, which leaves unary operators out of its token list.
                if (withoutTabLine.EndsWith(unaryOp + " ", StringComparison.Ordinal))
                {
                    positionComputer--;
                }
            }

            char[] caracteres = withoutTabLine.ToCharArray();
            for (int index = 0; index < caracteres.Length; ++index)
            {
                // Only characters before the caret are counted.
                if (offSet + identSize + index >= caretOffset)
                {
                    break;
                }

                if (!caracteres[index].Equals('\t'))
                {
                    if (caracteres[index].Equals(' '))
                    {
                        if (!flagLastSpace)
                        {
                            positionComputer++;
                            flagLastSpace = true;
                        }
                    }
                    else
                    {
                        flagLastSpace = false;
                    }
                }
            }

            // This final step makes the first word -1 rather than 0, and callers test for -1.
            positionComputer--;
            return positionComputer;
        }

        /// <summary>
        /// Defines if the alias name should be displayed despite go to sub is being used.
        /// </summary>
        /// <param name="line">The <see cref="DocumentLine"/>.</param>
        /// <param name="programUnit">The <see cref="ICAProgramUnit"/>.</param>
        /// <returns>True if the alias name should be appear, false otherwise.</returns>
        private bool AliasDefinitionPreviousEntryMethod(DocumentLine line, ICAProgramUnit programUnit)
        {
            // Subroutines return false. In the main program the result is true above the first Sub
            // line or when there is none.
            if (programUnit.IsSubroutine)
            {
                return false;
            }

            int indexMethodStart = this.GetLineStartMethod(programUnit);
            if (indexMethodStart == -1)
            {
                return true;
            }

            if (line.LineNumber < indexMethodStart)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Event listener for Text editor text area
        /// text entered.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void TextEditorTextAreaTextEntered(object sender, TextCompositionEventArgs e)
        {
            TextArea textArea = (TextArea)sender;

            // Without a device there is no completion, and the keyword is cleared.
            if (ModuleEditor.Device == null)
            {
                selectedKeyword = string.Empty;
                return;
            }

            if (toolTip != null && toolTip.IsOpen)
            {
                toolTip.IsOpen = false;
            }

            // Characters in the Unicode OtherLetter category, such as ideographs, skip completion
            // unless the line contains a comment quote.
            if (CheckIfThereAreOtherUnicodeCharacters(e.Text) && !IsStartCommentColon(textArea))
            {
                numberOfInsertionChars = 0;
                e.Handled = true;
                return;
            }

            // Ctrl+Space opens the snippet list. A line feed refreshes compile state and aliases.
            // Any other text auto-completes on a non-blank line when auto-complete is enabled.
            if (e.Text == " " && Keyboard.Modifiers == ModifierKeys.Control)
            {
                this.CodeSnippetWindow(e, textArea);
            }
            else if (e.Text == "\n")
            {
                this.UpdateModuleEditor();
            }
            else
            {
                if (ModuleEditor.EnableAutoComplete && !this.IsEmptyLine())
                {
                    this.OpenAutoCompleteWindow(e, textArea);
                }
            }

            ((TextCompilationUnit)this.programUnit).Code = textEditor.Document.Text;
            // Cleared after every character so no keyword carries over into the next completion.
            selectedKeyword = string.Empty;
            this.RefreshContextMenu();
        }

        /// <summary>
        /// Event listener for Text editor text area text entering.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void TextEditorTextAreaTextEntering(object sender, TextCompositionEventArgs e)
        {
            textSelected = string.Empty;
            e.Handled = false;

            TextArea textArea = (TextArea)sender;

            // Letters, digits and '#' add to the count of typed characters that
            // CalculateInsertionPosition later removes. Backspace in TextAreaPreviewKeyDown takes
            // one off. e.Text must not be empty here.
            if (char.IsLetterOrDigit(e.Text, 0) || e.Text[0] == '#')
            {
                // we need to get back information later.
                NumberOfInsertionChars += 1;
            }

            // A single-line selection typed over with whitespace is handled at once by the Entered
            // logic, and processing ends here.
            if (TextEditorEnteringGetSelectedText(sender, e, textArea))
            {
                return;
            }

            if (e.Text.Length > 0 && completionWindow != null)
            {
                TextEditorAutoCompleteWindow(e);
            }
        }

        /// <summary>
        /// Method: Defines if the comment symbol was inserted.
        /// </summary>
        /// <param name="area">The text area being processed.</param>
        /// <returns>True if it contains comments, false otherwise.</returns>
        private static bool IsStartCommentColon(TextArea area)
        {
            DocumentLine line = area.Document.GetLineByOffset(area.Caret.Offset);
            string textInLine = area.Document.GetText(line.Offset, line.Length);
            // Any quote on the line counts, even one after the caret.
            if (textInLine.IndexOf('\'') > -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method: Checks if the text typed contains unicode characters.
        /// </summary>
        /// <param name="text">The text typed.</param>
        /// <returns>True if it contains unicode characters, false otherwise.</returns>
        private static bool CheckIfThereAreOtherUnicodeCharacters(string text)
        {
            foreach (var c in text.ToCharArray())
            {
                // Only OtherLetter counts. Upper- and lowercase letters, accented ones included,
                // pass.
                if (char.GetUnicodeCategory(c) == UnicodeCategory.OtherLetter)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Event listener for Text Editor mouse hover event.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void TextEditorMouseHover(object sender, MouseEventArgs e)
        {
            var pos = textEditor.GetPositionFromPoint(e.GetPosition(textEditor));
            if (pos != null && pos.HasValue && pos.HasValue && pos.HasValue)
            {
                TextViewPosition logicalPosition = pos.Value;
                DocumentLine line = textEditor.Document.GetLineByNumber(logicalPosition.Line);
                int offset = textEditor.Document.GetOffset(logicalPosition.Line, logicalPosition.Column);
                string textInLine = textEditor.Document.GetText(line.Offset, line.Length);

                // Any exception from the help lookup is swallowed so hovering cannot disturb the
                // editor. The event is marked handled either way.
                try
                {
                    var word = this.GetWordInLine(textInLine, line.Offset, offset);

                    // we don't need displaying numbers in the message box
                    int parsedNumber = 0;
                    // Numbers get no tooltip.
                    if (int.TryParse(word, out parsedNumber))
                    {
                        return;
                    }

                    // get the Code Completion strategy from the Factory
                    ICodeCompletionStrategy strategy = CodeCompletionManagerFactory.Instance.GetCodeCompletionStrategy(word, ModuleEditor.Module, this.ProgramUnit, ModuleEditor.FunctionManager);
                    strategy.FunctionManager = ModuleEditor.FunctionManager;
                    strategy.CurrentUnit = this.ProgramUnit;
                    strategy.CompilationResults = ModuleEditor.CompileResults;
                    string description = strategy.HelpDescription(word, textInLine, logicalPosition.Line);

                    if (description.Length > 0)
                    {
                        // The tooltip is placed against this tab.
                        toolTip.PlacementTarget = this;
                        toolTip.Content = description;
                        toolTip.IsOpen = true;
                    }
                }
                catch (Exception)
                {
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Event listener for Text Editor Mouse Hover Stopped event.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void TextEditorMouseHoverStopped(object sender, MouseEventArgs e)
        {
            toolTip.IsOpen = false;
        }

        /// <summary>
        /// Text editor auto complete window.
        /// </summary>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void TextEditorAutoCompleteWindow(TextCompositionEventArgs e)
        {
            // This char were not added in the array
            // because everytime the user taped it would
            // close the code completion window.
            if (!char.IsLetterOrDigit(e.Text[0]) && e.Text[0] != '=' && e.Text[0] != '(' && e.Text[0] != ')' && e.Text[0]
                                            != '+' && e.Text[0] != '/' && e.Text[0] != '-' && e.Text[0] != '*' && e.Text[0] != '\r' && e.Text[0] == ' ')
            {
                if (this.IsNumberLastToken())
                {
                    this.NumberOfInsertionChars = 0;
                    return;
                }

                if (completionWindow != null)
                {
                    completionWindow.CompletionList.RequestInsertion(e);
                }
            }
        }

        /// <summary>
        /// Event listener for text editor  entering.
        /// </summary>
        /// <param name="sender">The Control raising event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        /// <param name="textArea">The text area.</param>
        /// <returns>True if event processed with success, false otherwise.</returns>
        private bool TextEditorEnteringGetSelectedText(object sender, TextCompositionEventArgs e, TextArea textArea)
        {
            // Only a non-empty selection typed over with text that has leading or trailing
            // whitespace, such as a space, goes further.
            if (textArea.Selection.IsEmpty || e.Text.Equals(e.Text.Trim()))
            {
                return false;
            }

            int beginLine = textArea.Document.GetLineByOffset(textArea.Selection.SurroundingSegment.Offset).LineNumber;
            int endLine = textArea.Document.GetLineByOffset(textArea.Selection.SurroundingSegment.EndOffset).LineNumber;

            // A selection spanning lines is not replaced, because the event is marked handled.
            if (beginLine != endLine)
            {
                textSelected = string.Empty;
                e.Handled = true;
                return false;
            }

            // The selected text is kept, and the Entered handler runs directly instead of waiting
            // for the event.
            textSelected = textArea.Document.GetText(textArea.Selection.SurroundingSegment.Offset, textArea.Selection.SurroundingSegment.Length);
            this.TextEditorTextAreaTextEntered(sender, e);
            return true;
        }

        /// <summary>
        /// Event listener for text area preview key down event.
        /// </summary>
        /// <param name="sender">The Control raising the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void TextAreaPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The count never drops below zero.
            if (e.Key == Key.Back && NumberOfInsertionChars > 0)
            {
                NumberOfInsertionChars -= 1;
            }
        }
        #endregion

        #region Debug Handling
        /// <summary>
        /// Updates the debug information.
        /// </summary>
        /// <param name="info">The trace information.</param>
        /// <returns>True if trace info is updated with success, false otherwise.</returns>
        public bool UpdateTraceInfo(ICAProgramTraceInfo info)
        {
            bool ret = false;
            // Nothing is drawn while tracing is off.
            if (this.ModuleEditor.EnableTracing == false)
            {
                return ret;
            }

            // Null info clears the trace highlight.
            if (info == null)
            {
                this.UpdateDebugManager(this.TextEditor, -1, TasksStatusInfo.Undefined);
                return true;
            }

            // Every block must be a TextEditorBlock. A block whose internal line matches gets its
            // document line highlighted and scrolled into view. An Error status is logged when a
            // logger exists.
            foreach (ICABlock block in this.ProgramUnit.Blocks)
            {
                TextEditorBlock tBlock = (TextEditorBlock)block;
                if (tBlock.ProgramInternalLine == info.ProgramInternalLine)
                {
                    this.UpdateDebugManager(this.TextEditor, tBlock.Line, info.Status);
                    if (info.Status == TasksStatusInfo.Error)
                    {
                        if (ModuleEditor.Logger != null)
                        {
                            ModuleEditor.Logger.LogError(ProgramUnit.Name, string.Format(CultureInfo.CurrentCulture, Omron.Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_TripText, ProgramUnit.Name, tBlock.BlockNumber, tBlock.ToString()));
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Updates the debug manager.
        /// </summary>
        /// <param name="editor">Reference to the editor.</param>
        /// <param name="debugline">The line over which the tracing will be displayed.</param>
        /// <param name="taskStatus">The task status.</param>
        private void UpdateDebugManager(TextEditor editor, int debugline, TasksStatusInfo taskStatus)
        {
            if (this.debugBackgroundRenderer == null)
            {
                this.debugBackgroundRenderer = new DebugBackgroundRender();
            }

            // -1 removes the renderer, and the object is kept for reuse.
            if (debugline == -1)
            {
                // remove it
                if (editor.TextArea.TextView.BackgroundRenderers.Contains(this.debugBackgroundRenderer))
                {
                    editor.TextArea.TextView.BackgroundRenderers.Remove(this.debugBackgroundRenderer);
                }

                return;
            }

            this.debugBackgroundRenderer.DebugLine = debugline;
            this.debugBackgroundRenderer.TaskStatusInfo = taskStatus;
            if (!editor.TextArea.TextView.BackgroundRenderers.Contains(this.debugBackgroundRenderer))
            {
                // Inserted at index 0, like the error renderer.
                editor.TextArea.TextView.BackgroundRenderers.Insert(0, this.debugBackgroundRenderer);
            }

            editor.TextArea.TextView.Redraw();
            editor.ScrollToLine(debugline);
        }
        #endregion Debug Handling

        #region Underlying Properties
        /// <summary>
        /// Gets or sets the ModuleEditor.
        /// </summary>
        public DriveProgrammingModuleEditor ModuleEditor
        {
            get
            {
                return this.parent;
            }

            set
            {
                this.parent = value;
                // Assigning null only clears the reference. Strategies, handlers and the menu stay
                // in place.
                if (value == null)
                {
                    return;
                }

                // A non-null module editor must have a FunctionManager with a CompilationManager,
                // since InitTextEditor reads both.
                this.SetIndentationStrategy(value.FunctionManager);
                this.indentationTextUtilities = new EzSQIndentationTextUtilities(value.FunctionManager);
                this.InitTextEditor(this.textEditor);
            }
        }

        /// <summary>
        /// Gets or sets the NumberOfInsertionChars.
        /// </summary>
        public int NumberOfInsertionChars
        {
            get
            {
                return this.numberOfInsertionChars;
            }

            set
            {
                numberOfInsertionChars = value;
            }
        }

        /// <summary>
        /// Gets the Text Document Strategy.
        /// </summary>
        public ITextDocumentTransform TextDocumentTransform
        {
            get { return this.textDocumentStrategy; }
        }

        /// <summary>
        /// Gets or sets the program unit.
        /// </summary>
        public ICAProgramUnit ProgramUnit
        {
            get
            {
                return this.programUnit;
            }

            set
            {
                // Assigning the same instance does nothing. Any value that is not a
                // TextCompilationUnit, null included, throws ArgumentException.
                if (this.programUnit != value)
                {
                    if (value as TextCompilationUnit != null)
                    {
                        this.programUnit = value;
                    }
                    else
                    {
                        throw new ArgumentException("Assigned incorrect type in text program unit", "ICAProgramUnit");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the type of document.
        /// </summary>
        public DriveProgrammingEditorType Type
        {
            get { return Omron.Drives.FunctionBlocks.DriveProgrammingEditorType.TextEditor; }
        }

        /// <summary>
        /// Gets the TextEditor Control.
        /// </summary>
        public TextEditor TextEditor
        {
            get
            {
                return this.textEditor;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether if ReadOnly.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Read-only means the text area is disabled.
                return !this.TextEditor.TextArea.IsEnabled;
            }

            set
            {
                // The Linen background marks read-only, and the menu is refreshed to match.
                this.TextEditor.TextArea.IsEnabled = !value;
                this.TextEditor.Background = value ? Brushes.Linen : Brushes.White;
                this.RefreshContextMenu();
            }
        }

        /// <summary>
        /// Gets  a value indicating whether if Tracing enabled.
        /// </summary>
        public bool EnableTracing
        {
            get;
            set;
        }

        /// <summary>
        /// Gets  a value indicating whether if Indentation enabled.
        /// </summary>
        public bool EnableIndentation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets  a value indicating whether if Auto Complete enabled.
        /// </summary>
        public bool EnableAutoComplete
        {
            get;
            set;
        }
        #endregion

        #region Folding
        /// <summary>
        /// Method: Initializes the folding components.
        /// </summary>
        private void InitFolding()
        {
            // The timer recomputes folds every 2 seconds on this document's dispatcher and is
            // created only once.
            if (foldingStrategy != null && foldingUpdateTimer == null)
            {
                foldingUpdateTimer = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
                foldingUpdateTimer.Interval = TimeSpan.FromSeconds(2.0);
                foldingUpdateTimer.Tick += new EventHandler(FoldingUpdateTimerTick);
                foldingUpdateTimer.Start();
            }

            if (foldingManager == null)
            {
                // Installed once. Dispose uninstalls it.
                foldingManager = FoldingManager.Install(this.TextEditor.TextArea);
            }
        }

        /// <summary>
        /// Method: Handles the  folding update timer tick.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The Event arguments.</param>
        private void FoldingUpdateTimerTick(object sender, EventArgs e)
        {
            if (this.foldingStrategy != null && this.textEditor != null)
            {
                try
                {
                    this.foldingStrategy.UpdateFoldings(this.foldingManager, this.textEditor.Document);
                }
                catch (Exception)
                {
                    // this is happening when the system is not initialized
                }
            }
        }
        #endregion Folding

        #region Helper functions for this class
        /// <summary>
        /// Method: Splits the line into tokens.
        /// </summary>
        /// <param name="hasUnaryOperator">If true, it has a unary operator.</param>
        /// <param name="lastTokenEmptyString">True if last token is an empty string.</param>
        /// <param name="textLine">The text in line.</param>
        /// <returns>The <see cref="List{String}"/>.</returns>
        private List<String> SplitLine(ref bool hasUnaryOperator, ref bool lastTokenEmptyString, string textLine)
        {
            List<String> tokens = new List<string>();
            // Tabs count as spaces. Unary-operator words are left out of the result but set
            // hasUnaryOperator. lastTokenEmptyString ends true when the line ends in a space.
            // Example, with U a unary operator: "A U B " gives [A, B] with both flags true.
            string[] words = textLine.Replace('\t', ' ').Split(new char[] { ' ' });

            var unaryOp = ModuleEditor.CompilerManager.ReservedWords.Where(w => w.ReservedType == ReservedWordType.UnaryOperator).Select(listOfUnaryOperators => listOfUnaryOperators.Token).ToList();

            foreach (string token in words)
            {
                if (token.Length > 0)
                {
                    if (!unaryOp.Contains(token))
                    {
                        tokens.Add(token);
                    }
                    else
                    {
                        hasUnaryOperator = true;
                    }
                    lastTokenEmptyString = false;
                }
                else
                {
                    lastTokenEmptyString = true;
                }
            }

            return tokens;
        }

        /// <summary>
        /// Method: Checks the token with start token in current line.
        /// </summary>
        /// <param name="token">The token to be checked.</param>
        /// <returns>True if token is valid, false otherwise.</returns>
        private bool CheckTokenWithStartTokenInCurrentLine(string token)
        {
            DocumentLine line = textEditor.Document.GetLineByOffset(textEditor.CaretOffset);
            string codeLine = textEditor.Document.GetText(line.Offset, line.Length);
            codeLine = codeLine.Trim();
            if (codeLine.Length == 0)
            {
                return false;
            }

            // Only the first word of a multi-word item is compared.
            var tokenSplit = token.Split(new char[] { ' ' });

            if (tokenSplit.Length > 1)
            {
                token = tokenSplit[0];
            }

            var words = codeLine.Split(new char[] { ' ' });
            // The line must hold exactly that one word, ignoring case.
            if (words.Length == 1)
            {
                if (words[0].Equals(token, StringComparison.OrdinalIgnoreCase))
                {
                    // change the token if case sensitive alias
                    if (!words[0].Equals(token, StringComparison.Ordinal))
                    {
                        // change the case of alias name
                        this.TextEditor.CaretOffset = this.TextEditor.CaretOffset - token.Length;
                        textEditor.Document.Remove(textEditor.CaretOffset, token.Length);
                        this.TextEditor.Document.Insert(this.TextEditor.CaretOffset, token);
                    }

                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Method: Determines whether there is an empty line.
        /// </summary>
        /// <returns>Return true if the current line is empty, otherwise false.</returns>
        private bool IsEmptyLine()
        {
            DocumentLine line = textEditor.Document.GetLineByOffset(textEditor.CaretOffset);
            string textInLine = textEditor.Document.GetText(line.Offset, line.Length);
            textInLine = textInLine.Trim();
            if (textInLine.Length == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method: Determines whether the token is the first.
        /// </summary>
        /// <returns>True if its the first token is the first.</returns>
        private bool IsFirstToken()
        {
            DocumentLine line = textEditor.Document.GetLineByOffset(textEditor.CaretOffset);
            string codeLine = textEditor.Document.GetText(line.Offset, line.Length);
            codeLine = codeLine.Trim();
            if (codeLine.Length == 0)
            {
                return false;
            }

            var tokens = codeLine.Split(new char[] { ' ' });
            if (tokens.Length == 1)
            {
                if (tokens[0].StartsWith(":", StringComparison.OrdinalIgnoreCase) || tokens[0].StartsWith("#", StringComparison.OrdinalIgnoreCase) && tokens[0].Equals("#alias", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Method: Retrieves the previous white.
        /// </summary>
        /// <returns>The <see cref="Int32"/>.</returns>
        private int RetrievePreviousWhite()
        {
            int charsToRemove = 0;

            if (textEditor == null)
            {
                return 0;
            }

            // Counts non-whitespace characters walking left from the caret. The start is clamped
            // to the last character, and offset 0 is never examined.
            for (int i = Math.Min(textEditor.CaretOffset, textEditor.Text.Length - 1); i > 0; i--)
            {
                string text = textEditor.Document.GetText(i, 1);
                string textWithOutTab = text.TrimEnd(new char[] { ' ', '\t' });
                if (textWithOutTab.Length == 0)
                {
                    break;
                }

                charsToRemove++;
            }

            return charsToRemove;
        }

        /// <summary>
        /// Method: Retrieves the previous tab or new line.
        /// </summary>
        /// <returns>The <see cref="Int32"/>.</returns>
        private int RetrievePreviousTabOrNewLine()
        {
            int charsToRemove = 0;
            // A caret past the text length is pulled back one so chars[i] stays in range.
            if (textEditor.CaretOffset > textEditor.Text.Length)
            {
                textEditor.CaretOffset = textEditor.CaretOffset - 1;
            }

            var chars = textEditor.Text.ToCharArray();
            // Counts back from the character before the caret to the nearest space, tab or line
            // feed. A carriage return does not stop the count, but in CRLF text the LF comes
            // first. Example: "ab\r\n  MOV" with the caret at the end gives 3.
            for (int i = textEditor.CaretOffset - 1; i > -1; i--)
            {
                var current = chars[i];
                if (current.Equals(' ') || current.Equals('\n') || current.Equals('\t'))
                {
                    break;
                }

                charsToRemove++;
            }

            return charsToRemove;
        }

        /// <summary>
        /// Method: Determines whether the number is last token.
        /// </summary>
        /// <returns>True if the number is last token.</returns>
        private bool IsNumberLastToken()
        {
            DocumentLine line = textEditor.Document.GetLineByOffset(textEditor.CaretOffset);
            string codeLine = textEditor.Document.GetText(line.Offset, line.Length);
            codeLine = codeLine.Trim();

            var tokens = codeLine.Split(new char[] { ' ' });

            int number = 0;
            // True when the last word of the trimmed line parses as an integer, as in "MOVE 10".
            return int.TryParse(tokens[tokens.Length - 1], out number);
        }

        /// <summary>
        /// Method: Gets  the line index of the start of the method.
        /// </summary>
        /// <param name="unit">The program unit.</param>
        /// <returns> The line index of the start of the method.</returns>
        private int GetLineStartMethod(ICAProgramUnit unit)
        {
            if (unit.IsSubroutine)
            {
                // just works for main program method
                return -1;
            }

            // The start is the first line whose first word equals a Sub reserved word,
            // case-sensitively. Its 1-based number is returned, or -1 when none exists.
            var methods = ModuleEditor.FunctionManager.CompilationManager.ReservedWords.Where(reservedList => reservedList.ReservedType == ReservedWordType.Sub).ToList();

            foreach (DocumentLine line in this.TextEditor.Document.Lines)
            {
                string textInLine = this.TextEditor.Document.GetText(line.Offset, line.Length);
                textInLine = textInLine.Trim();
                var tokens = textInLine.Split(new char[] { ' ' });
                if (tokens.Length > 0)
                {
                    foreach (var word in methods)
                    {
                        if (word.Token.Equals(tokens[0], StringComparison.Ordinal))
                        {
                            return line.LineNumber;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets  a value indicating whether the token is a ReservedWord.
        /// </summary>
        /// <param name="token">The text token.</param>
        /// <returns>Returns true if the token is reserved word, otherwise false.</returns>
        private bool IsReservedWord(string token)
        {
            if (ModuleEditor.FunctionManager.CompilationManager != null)
            {
                // the reserved word and the commands are the same
                if (ModuleEditor.FunctionManager.CompilationManager.ReservedWords.Contains(new ReservedWord(token, ReservedWordType.Command)) || ModuleEditor.FunctionManager.CompilationManager.ReservedWords.Contains(new ReservedWord(token, ReservedWordType.Label)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Method: Gets the full word in line.
        /// </summary>
        /// <param name="line">The text line.</param>
        /// <param name="startOffset">The start offset.</param>
        /// <param name="charOffset">The character offset.</param>
        /// <returns>The word in line.</returns>
        private string GetWordInLine(string line, int startOffset, int charOffset)
        {
            // Returns the word around the index, with spaces and tabs as delimiters and the index
            // clamped into the line. Example: "MOVE 10" gives "MOVE" for index 1 and "10" for
            // index 6.
            line = line.TrimEnd();
            int charIndex = charOffset - startOffset;
            charIndex = Math.Min(line.Length - 1, charIndex);
            charIndex = Math.Max(0, charIndex);

            int leftSpaceIndex = line.Replace('\t', ' ').LastIndexOf(' ', charIndex);
            int rightSpaceIndex = line.Replace('\t', ' ').IndexOf(' ', charIndex);

            if (leftSpaceIndex == -1 && rightSpaceIndex != -1)
            {
                return line.Substring(0, rightSpaceIndex).Trim();
            }
            else
            {
                if (leftSpaceIndex != -1 && rightSpaceIndex == -1)
                {
                    return line.Substring(leftSpaceIndex).Trim();
                }
                else
                {
                    if (leftSpaceIndex != -1 && rightSpaceIndex != -1)
                    {
                        return line.Substring(leftSpaceIndex, rightSpaceIndex - leftSpaceIndex).Trim();
                    }
                    else
                    {
                        return line;
                    }
                }
            }
        }

        /// <summary>
        /// Method: Called back for Find in text menu context item.
        /// </summary>
        public void OnFindInText()
        {
            if (this.textEditor != null)
            {
                ModuleEditor.OpenFindDialog(textEditor.SelectedText, false);
            }
        }

        /// <summary>
        /// Method: Called back for Replace text menu context item.
        /// </summary>
        public void OnReplaceText()
        {
            if (this.TextEditor != null)
            {
                ModuleEditor.OpenFindDialog(textEditor.SelectedText, true);
            }
        }

        /// <summary>
        /// Method: Called back for Select All context menu item.
        /// </summary>
        public void OnSelectedAll()
        {
            if (this.textEditor != null)
            {
                textEditor.SelectAll();
            }
        }

        /// <summary>
        /// Method: Context Menu. Called back when copy selected region.
        /// </summary>
        public void OnCopySelectedRegion()
        {
            if (this.textEditor != null && textEditor.SelectedText.Length > 0)
            {
                textEditor.Copy();
            }
        }

        /// <summary>
        /// Method: Context Menu. Called back when Paste text.
        /// </summary>
        public void OnPasteSaveSelectedRegion()
        {
            if (this.textEditor != null)
            {
                // Error highlighting is dropped before the paste shifts the lines.
                RemoveErrorLineManager(textEditor);
                textEditor.Paste();
                SynchroDataModel();
            }
        }

        /// <summary>
        /// Method: Defines the caret to start position.
        /// </summary>
        public void SetCaretToStartPosition()
        {
            if (textEditor != null)
            {
                textEditor.Select(0, 0);
                // The caret goes to the end of the first line, not to offset 0.
                this.textEditor.CaretOffset = textEditor.Document.GetLineByNumber(1).Offset + textEditor.Document.GetLineByNumber(1).Length;
                textEditor.ScrollToLine(1);
                textEditor.Focus();
            }
        }

        /// <summary>
        /// Method: Defines the action to be taken when it is supposed to go to a label.
        /// </summary>
        public void OnGoToLabel()
        {
            if (this.textEditor != null)
            {
                bool found = false;
                // A label line starts with ':' and the name, compared ignoring case, and the caret
                // goes right after it. Example: selecting "loop" finds ":LOOP" and places the
                // caret after its fifth character.
                string labelSearchInText = ":" + textEditor.SelectedText;
                for (int i = 1; i < textEditor.Document.LineCount; i++)
                {
                    DocumentLine lineEdt = this.TextEditor.Document.GetLineByNumber(i);
                    string token = TextEditorTextUtilities.StartWord(textEditor.Document.GetText(lineEdt.Offset, lineEdt.Length));
                    if (token.ToUpperInvariant().Equals(labelSearchInText.ToUpperInvariant()))
                    {
                        found = true;
                        textEditor.ScrollToLine(i);
                        textEditor.CaretOffset = textEditor.Document.GetLineByNumber(i).Offset + labelSearchInText.Length;
                        break;
                    }
                }

                if (!found)
                {
                    MessageBox.ShowInfo(string.Format(Omron.Common.CXDrive.Resources.StringResources.DriveProgrammingEditor_AlertLabelNoFound, textEditor.SelectedText));
                }
            }
        }

        /// <summary>
        /// Method: Defines what should happen when the Cut Region is called back.
        /// </summary>
        public void OnCutSelectedRegion()
        {
            if (this.textEditor != null)
            {
                RemoveErrorLineManager(textEditor);
                textEditor.Cut();
                SynchroDataModel();
            }
        }

        /// <summary>
        /// Method: Defines what should happen when the undo is called.
        /// </summary>
        public void OnUndoRegion()
        {
            if (this.textEditor != null)
            {
                RemoveErrorLineManager(textEditor);
                textEditor.Undo();
                SynchroDataModel();
            }
        }

        /// <summary>
        /// Method: Defines what should happen when the redo is called.
        /// </summary>
        public void OnRedoRegion()
        {
            if (this.textEditor != null)
            {
                RemoveErrorLineManager(textEditor);
                textEditor.Redo();
                SynchroDataModel();
            }
        }

        /// <summary>
        /// Event listener for Document Load is called.
        /// </summary>
        /// <param name="sender">The Control that raised the event.</param>
        /// <param name="e">The Event arguments.</param>
        private void TextEditorDocumentLoad(object sender, RoutedEventArgs e)
        {
            this.RefreshErrorLineLayer();

            // insert the handler in the Windows Message Manager
            var src = PresentationSource.FromVisual(this) as HwndSource;
            // The tab must be inside an HWND-backed window when it loads. The hook feeds WndProc
            // and is removed in Dispose.
            src.AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// Method: refreshes the colorizers in the text editor.
        /// </summary>
        public void RefreshColorizers()
        {
            // Needs both a module editor and a unit.
            if (ModuleEditor == null)
            {
                return;
            }

            if (this.programUnit == null)
            {
                return;
            }

            // Created once with the first unit. Later calls refresh the aliases and point it at
            // the current unit.
            if (colorizeDriveVariables == null)
            {
                colorizeDriveVariables = new ColorizeDriveVariablesLine(ModuleEditor.FunctionManager, this.programUnit);
            }

            colorizeDriveVariables.RefreshAlias();
            colorizeDriveVariables.ProgramUnit = this.ProgramUnit;
            // Added to the line transformers only once.
            if (!textEditor.TextArea.TextView.LineTransformers.Contains(colorizeDriveVariables))
            {
                textEditor.TextArea.TextView.LineTransformers.Add(colorizeDriveVariables);
            }
        }
        #endregion

        #region context changing event listener
        /// <summary>
        /// Event listener for Text area mouse left button up.
        /// </summary>
        /// <param name="sender">The Control raising event.</param>
        /// <param name="e">The Event arguments.</param>
        private void TextAreaMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Every click clears compile results and the log, and reparses aliases.
            this.UpdateModuleEditor();
        }

        /// <summary>
        /// Event listener for Text area selection changed.
        /// </summary>
        /// <param name="sender">The Control raising event.</param>
        /// <param name="e">The Event arguments.</param>
        private void TextAreaSelectionChanged(object sender, EventArgs e)
        {
            if (ModuleEditor != null)
            {
                ModuleEditor.EnableWithSelection(textEditor.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Event listener for Editor text changed.
        /// </summary>
        /// <param name="sender">The Control raising event.</param>
        /// <param name="e">The Event arguments.</param>
        private void EditorTextChanged(object sender, EventArgs e)
        {
            // Every change, whether typed or set from code as in Deserialize and
            // ReplaceSubroutineName, passes through here.
            this.SynchroDataModel();
        }
        #endregion
    }
}
