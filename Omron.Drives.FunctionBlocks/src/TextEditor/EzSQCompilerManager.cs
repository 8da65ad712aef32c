using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain;
using Omron.Drives.FunctionBlocks.TextEditor.EzSQDomain.Visitors;

namespace Omron.Drives.FunctionBlocks.TextEditor
{
  /// <summary>
  /// This Class implements the ICompilerManager interface to compile EzSQ programs.
  /// </summary>
  public class EzSQCompilerManager : ICACompilationManager
  {
    #region Constants and Fields
    /// <summary>
    /// Label regular expression definition
    /// </summary>
    private const string LabelRegExDefinition = @"^:\w*";

    /// <summary>
    /// Template for the identification of sub-routines
    /// </summary>
    private const string SubroutineMask = "{0}: {1}";

    /// <summary>
    /// Drive programming access code
    /// </summary>
    private string driveProgrammingAccessCode = string.Empty;

    /// <summary>
    /// Carriage return for decompiler
    /// </summary>
    private string carriageReturn = "\r\n";

    /// <summary>
    /// Indicate if code was recovered
    /// </summary>
    private bool isAccessCodeRecovered;

    /// <summary>
    /// Lexer of the code
    /// </summary>
    private EzSQLexer lexer;

    /// <summary>
    /// Parser of the code
    /// </summary>
    private EzSQParser parser;

    /// <summary>
    /// Value that indicates what programming language will be used.
    /// </summary>
    private LanguageSupported programLanguage;

    /// <summary>
    ///  This field keeps a reference to the device.
    /// </summary>
    private ICADevice device;

    /// <summary>
    /// List of the generated errors
    /// </summary>
    private List<ICACompilationResult> compilationResults;

    /// <summary>
    /// This field keeps a reference to the EzSQ preprocessor
    /// </summary>
    private PreprocessorCompilerManager preprocesorManager;

    /// <summary>
    /// Label Statement visitior
    /// </summary>
    private LabelStatementVisitor labelVisitor;

    /// <summary>
    /// Reserved words of EzSQ
    /// </summary>
    private List<ReservedWord> reservedWords;

    /// <summary>
    /// Regular expression for labels
    /// </summary>
    private Regex labelRegEx;

    /// <summary>
    /// Tab filename
    /// </summary>
    private string tabName;

    /// <summary>
    /// Access code
    /// </summary>
    private string accessCode;
    #endregion Constants and Fields

    #region Constructors and Destructors
    /// <summary>
    /// Initializes a new instance of the EzSQCompilerManager class.
    /// </summary>
    /// <param name="device">Device that will have impact on the compilation manager.</param>
    public EzSQCompilerManager(ICADevice device)
    {
      // One visitor serves every Compile call; its Counter carries block numbers from unit to unit
      // and Reset empties its labels and errors.
      this.labelVisitor = new LabelStatementVisitor();

      this.reservedWords = new List<ReservedWord>
      {
        new ReservedWord("abs", ReservedWordType.Function),
        new ReservedWord("and", ReservedWordType.Operator),
        new ReservedWord("as", ReservedWordType.Instruction),
        new ReservedWord("call", ReservedWordType.SpecialCommand),
        new ReservedWord("case", ReservedWordType.ProgramControl),
        new ReservedWord("dec", ReservedWordType.ProgramControl),
        new ReservedWord("delay", ReservedWordType.ProgramControl),
        new ReservedWord("eepwrt", ReservedWordType.ProgramControl),
        new ReservedWord("else", ReservedWordType.ProgramControl),
        new ReservedWord("end", ReservedWordType.ProgramControl),
        new ReservedWord("endif", ReservedWordType.ProgramControl),
        new ReservedWord("endselect", ReservedWordType.ProgramControl),
        new ReservedWord("endsub", ReservedWordType.ProgramControl),
        new ReservedWord("entry", ReservedWordType.Declaration),
        new ReservedWord("for", ReservedWordType.ProgramControl),
        new ReservedWord("goto", ReservedWordType.SpecialCommand),
        new ReservedWord("if", ReservedWordType.ProgramControl),
        new ReservedWord("inc", ReservedWordType.ProgramControl),
        new ReservedWord("loop", ReservedWordType.ProgramControl),
        new ReservedWord("mod", ReservedWordType.Operator),
        new ReservedWord("next", ReservedWordType.ProgramControl),
        new ReservedWord("not", ReservedWordType.Function),
        new ReservedWord("off", ReservedWordType.Instruction),
        new ReservedWord("on", ReservedWordType.Instruction),
        new ReservedWord("or", ReservedWordType.Operator),
        new ReservedWord("rtcset", ReservedWordType.ProgramControl),
        new ReservedWord("select", ReservedWordType.ProgramControl),
        new ReservedWord("set", ReservedWordType.Instruction),
        new ReservedWord("step", ReservedWordType.Instruction),
        new ReservedWord("stop", ReservedWordType.ProgramControl),
        new ReservedWord("sub", ReservedWordType.Subroutine),
        new ReservedWord("then", ReservedWordType.ProgramControl),
        new ReservedWord("timer", ReservedWordType.ProgramControl),
        new ReservedWord("to", ReservedWordType.Instruction),
        new ReservedWord("trip", ReservedWordType.ProgramControl),
        new ReservedWord("until", ReservedWordType.ProgramControl),
        new ReservedWord("wait", ReservedWordType.ProgramControl),
        new ReservedWord("wend", ReservedWordType.ProgramControl),
        new ReservedWord("while", ReservedWordType.ProgramControl),
        new ReservedWord("xor", ReservedWordType.Operator),

        // Implicit reserved words.
        new ReservedWord("#region", ReservedWordType.Directive),
        new ReservedWord("#endregion", ReservedWordType.Directive),
        new ReservedWord("#alias", ReservedWordType.Alias),   
        new ReservedWord("#disp_code", ReservedWordType.DriveProgrammingAccessCode),   

        // Mathematical operators - necessary for code completion.
        new ReservedWord("*", ReservedWordType.Operator),
        new ReservedWord("/", ReservedWordType.Operator),
        new ReservedWord("-", ReservedWordType.Operator),
        new ReservedWord("+", ReservedWordType.Operator)
      };

      // The preprocessor gets a read-only view over the same list, not a copy, so changes to
      // reservedWords are visible to it too.
      this.preprocesorManager = new PreprocessorCompilerManager(device.FunctionManager, new ReadOnlyCollection<ReservedWord>(this.reservedWords));
      // Matches a trimmed line starting with a colon followed by any word characters, so ":" alone
      // also counts as a label.
      this.labelRegEx = new Regex(LabelRegExDefinition);
      this.compilationResults = new List<ICACompilationResult>();
      this.device = device;
      this.tabName = string.Empty;
      this.programLanguage = LanguageSupported.Ezsq;
    }
    #endregion Constructors and Destructors

    /// <summary>
    /// Gets list of reserved words used for autocompletion.
    /// </summary>
    public IDictionary<string, string> CodeCompletionImplementations
    {
      get
      {
        // Keys are upper-case, e.g. "GOTO" maps to "GoTo"; a new dictionary is built on each read.
        return new Dictionary<string, string>
        {
          { "goto".ToUpperInvariant(), "GoTo" }, 
          { "call".ToUpperInvariant(), "Call" }
        };
      }
    }

    /// <summary>
    /// Gets ANTLR list error
    /// </summary>
    public ArrayList ParserErrors
    {
      get
      {
          // Valid only after Compile has parsed a text unit; until then the parser field is null.
          return this.parser.ExceptionList;
      }
    }

    /// <summary>
    /// Gets or sets drive programming access code
    /// </summary>
    public string DriveProgrammingAccessCode
    {
      get { return this.accessCode; }
      set { this.accessCode = value; }
    }

    /// <summary>
    /// Gets or sets the name of the tab.
    /// This property will be used to generate the errors.
    /// </summary>
    public string TabName
    {
      get { return this.tabName; }
      set { this.tabName = value; }
    }

    /// <summary>
    /// Gets or sets the value of the programming language.
    /// </summary>
    public LanguageSupported ProgramLanguage
    {
      get { return this.programLanguage; }
      set { this.programLanguage = value; }
    }

    /// <summary>
    /// Gets errors list from the compilation manager.
    /// </summary>
    public ICollection<ICACompilationResult> Errors
    {
      // Returns the live list, which Compile clears and refills; a caller holding it sees those
      // changes.
      get { return this.compilationResults; }
    }

    /// <summary>
    /// Gets list of alias implemented with language compilation.
    /// </summary>
    public ReadOnlyCollection<AliasBlock> Alias
    {
      get { return this.preprocesorManager.Alias; }
    }

    /// <summary>
    /// Gets alias not used with language compilation.
    /// </summary>
    public ReadOnlyCollection<ICACompilationResult> AliasNotUsed
    {
      get
      {
        var aliasWarning = new List<ICACompilationResult>();
        // No unused aliases gives an empty collection; a new collection is built on each read.
        if (this.preprocesorManager.AliasNotUsed.Count == 0)
        {
          return new ReadOnlyCollection<ICACompilationResult>(aliasWarning);
        }

        string message = StringResources.FunctionBlocks_TextCompilerAliasW01;
        foreach (AliasBlock aliasBlock in this.preprocesorManager.AliasNotUsed)
        {
          var aliasWarningItem = new TextCompilationResult();
          aliasWarningItem.Severity = SeverityType.Warning;
          // Aliases only record a line, so the column in the message and the Start and Offset are
          // always 1.
          aliasWarningItem.Message = string.Format(CultureInfo.CurrentUICulture, message, aliasBlock.Replacement, aliasBlock.Target, aliasBlock.UnitName, aliasBlock.Line, 1);
          aliasWarningItem.Line = aliasBlock.Line;
          aliasWarningItem.Start = 1;
          aliasWarningItem.Offset = 1;
          aliasWarningItem.UnitNumber = aliasBlock.Unit;
          aliasWarning.Add(aliasWarningItem);
        }

        return new ReadOnlyCollection<ICACompilationResult>(aliasWarning);
      }
    }

    /// <summary>
    /// Gets reserved words implemented with language compilation.
    /// </summary>
    public ICollection<ReservedWord> ReservedWords
    {
      get
      {
        return this.reservedWords;
      }
    }

    /// <summary>
    /// Gets special words implemented with language compilation.
    /// </summary>
    public ICollection<ReservedWord> SpecialsWords
    {
      get
      {
        // A new list is built on each read; in this table only "call" and "goto" are special
        // commands.
        return this.reservedWords.Where(r => r.ReservedType == ReservedWordType.SpecialCommand).ToList();
      }
    }

    /// <summary>
    /// Gets list of label used in the current compilation manager.
    /// </summary>
    /// <param name="unit">unit that contain labels.</param>
    /// <returns>List of labels.</returns>
    public ICollection<string> GetListOfLabels(ICAProgramUnit unit)
    {
      var textCompilationUnit = unit as ICATextCompilationUnit;
      if (textCompilationUnit == null)
      {
        return new List<string>();
      }

      string code = textCompilationUnit.Code;
      var reader = new StringReader(code);
      var labels = new List<string>();
      while (true)
      {
        string line = reader.ReadLine();
        if (line == null)
        {
          break;
        }

        line = line.Trim();
        if (this.labelRegEx.IsMatch(line))
        {
          // The leading colon is dropped: "  :start" gives "start".
          labels.Add(EzSQIndentationTextUtilities.GetStartWord(line.Trim()).Substring(1));
        }
      }

      reader.Close();

      // Sorting label to improve the GoTo and Call boxes.
      labels.Sort();
      return labels;
    }

    #region Methods
    /// <summary>
    /// Determines whether the specified Object is equal to this instance.
    /// </summary>
    /// <param name="obj">Object Object.</param>
    /// <returns>true if both Object are equal, otherwise false.</returns>
    public override bool Equals(object obj)
    {
      // Any two EzSQCompilerManager instances compare equal, whatever their state.
      if (!(obj is EzSQCompilerManager))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// String representation of the current EzSQCompilerManager.
    /// </summary>
    /// <returns>The string that represents the EzSQCompilerManager.</returns>
    public override string ToString()
    {
      return string.Format(CultureInfo.InvariantCulture, "EzSQCompilerManager Language {0}", this.ProgramLanguage.ToString());
    }

    /// <summary>
    /// Calculates the hash code for EzSQCompilerManager.
    /// </summary>
    /// <returns>Hash code.</returns>
    public override int GetHashCode()
    {
      // The hash comes from the ToString text, e.g. "EzSQCompilerManager Language Ezsq".
      return this.ToString().GetHashCode();
    }

    /// <summary>
    /// This function will compile all the unit of the module
    /// </summary>
    /// <param name="unit">Program Unit.</param>
    /// <param name="module">Module.</param>
    /// <param name="firstBlockNumber">First Block Number</param>
    /// <param name="currentBlockNumber">Number of the current block</param>
    /// <returns>List of errors.</returns>
    public ICollection<ICACompilationResult> Compile(ICAProgramUnit unit, ICAModule module, int firstBlockNumber, out int currentBlockNumber)
    {
      // Each call starts with an empty list, so results left by PreProcess are dropped as well.
      this.compilationResults.Clear();
      var textModule = unit as ICATextCompilationUnit;
      // A unit that is not text already holds compiled blocks; the visitor only loads it so its
      // labels can be resolved from other units, and no block numbers are used up.
      if (textModule == null)
      {
        // It will continue the count of the blocks (so, set the first block to the label visitor).
        this.labelVisitor.Counter = firstBlockNumber;

        this.labelVisitor.CurrentUnitNumber = unit.UnitNumber;
        this.labelVisitor.ParentUnitNumber = unit.ParentUnitNumber;
        this.labelVisitor.LoadProgramUnit(unit);
        currentBlockNumber = firstBlockNumber;
      }
      else
      {
        // It will continue the count of the blocks (so, set the first block to the label visitor).
        this.labelVisitor.Counter = firstBlockNumber;

        // A fresh lexer and parser are built on each call and kept in fields, so ParserErrors
        // reflects the last text unit compiled.
        var input = new ANTLRStringStream(textModule.Code);
        this.lexer = new EzSQLexer(input);
        var tokens = new CommonTokenStream(this.lexer);
        this.parser = new EzSQParser(tokens);

        CommonTree tree = null;
        try
        {
          tree = this.parser.program().Tree;
          
          // If the parser detect some error, will not start visitors.
          if (this.parser.HasError)
          {
            GetListErrors(unit, this.tabName);
            currentBlockNumber = firstBlockNumber;
            return this.compilationResults;
          }
        }
        catch (Exception ex)
        {
          this.RegisterException(textModule, ex, this.tabName);
          currentBlockNumber = firstBlockNumber;
          return this.compilationResults;
        }
        
        AbstractStatement rootNode = null;
        EzSQStatementFactory factory;
        try
        {
          // The factory reports alias and preprocessor errors into this list, so it is emptied
          // first and read right after Create; leftovers from an earlier unit would otherwise
          // abort this one.
          this.preprocesorManager.CompilationResults.Clear();

          factory = new EzSQStatementFactory();
          rootNode = factory.Create(tree, this.tabName, this.preprocesorManager, unit);

          // Prepare the label (will find the types of commands).
          this.labelVisitor.CurrentUnitNumber = unit.UnitNumber;
          this.labelVisitor.ParentUnitNumber = unit.ParentUnitNumber;
          this.labelVisitor.CompilationUnit = unit;
          // MaxDeep comes from the factory, so this setup must stay after factory.Create.
          this.labelVisitor.MaxDeep = factory.MaxDeepLevel;
          // Count mode makes the first Accept only number blocks and collect labels; the real
          // block parse is the second pass in CompileTextCompilationUnit, which needs
          // labelVisitor.Labels filled.
          this.labelVisitor.IsCountMode = true;

          if (this.preprocesorManager.CompilationResults.Count > 0)
          {
            foreach (var item in this.preprocesorManager.CompilationResults)
            {
              // Errors already in the result list are not added again.
              if (!this.compilationResults.Contains(item)) 
              {
                this.compilationResults.Add(item);
              }
            }

            // On every early return the caller gets firstBlockNumber back, so the next unit starts
            // numbering from the same value and none of this unit's numbers are taken.
            currentBlockNumber = firstBlockNumber;
            return this.compilationResults; 
          }
        }
        catch (GenericTextCompilerDriveProgrammingException ex)
        {
          this.RegisterException(textModule, ex, this.tabName);
          currentBlockNumber = firstBlockNumber;
          return this.compilationResults;
        }
        catch (Exception ex)
        {
          this.RegisterException(textModule, ex, this.tabName);
          currentBlockNumber = firstBlockNumber;
          return this.compilationResults;
        }

        try
        {
          // Will count the number of the blocks and command types
          rootNode.Accept(this.labelVisitor);

          // Only GenericTextCompilerDriveProgrammingException entries are reported, but any entry
          // at all stops the compile.
          if (this.labelVisitor.ListErrors.Count > 0)
          {
            foreach (Exception ex in this.labelVisitor.ListErrors)
            {
              var genericException = ex as GenericTextCompilerDriveProgrammingException;
              if (genericException != null)
              {
                this.RegisterException(textModule, (GenericTextCompilerDriveProgrammingException)ex, this.tabName);
              }
            }

            // The visitor is reused by later Compile calls, so its error list is emptied here
            // before returning.
            this.labelVisitor.ListErrors.Clear();
            currentBlockNumber = firstBlockNumber;
            return this.compilationResults;
          }
        }
        catch (GenericTextCompilerDriveProgrammingException ex)
        {
          this.RegisterException(textModule, ex, this.tabName);
          currentBlockNumber = firstBlockNumber;
          return this.compilationResults;
        }
        catch (DriveProgrammingException ex)
        {
          this.RegisterException(textModule, ex, this.tabName);
          currentBlockNumber = firstBlockNumber;
          return this.compilationResults;
        }
        catch (Exception ex)
        {
          this.RegisterException(textModule, ex, this.tabName);
          currentBlockNumber = firstBlockNumber;
          return this.compilationResults;
        }

        // Get the current block to avoid duplicated ID in file.
        currentBlockNumber = this.labelVisitor.Counter;

        // Compiled Statements
        this.labelVisitor.LoadModule(module);
        // The cast holds because textModule was non-null; errors from this pass are added, but the
        // block number is already returned.
        this.CompileTextCompilationUnit(rootNode, this.labelVisitor, (ICATextCompilationUnit)unit, this.preprocesorManager);
      }

      return this.compilationResults;
    }

    /// <summary>
    /// Decompile program unit to a Text Compilation Unit.
    /// </summary>
    /// <param name="unit">Program Unit.</param>
    /// <param name="module">ICA module</param>
    /// <returns>Text Compilation Unit.</returns>
    public ICAProgramUnit Decompile(ICAProgramUnit unit, ICAModule module)
    {
      var code = new StringBuilder();
      var textcompilationUnit = new TextCompilationUnit();
      textcompilationUnit.IsSubroutine = unit.IsSubroutine;
      textcompilationUnit.Name = unit.Name;
      textcompilationUnit.UnitNumber = unit.UnitNumber;
      textcompilationUnit.ParentUnitNumber = unit.ParentUnitNumber;

      // countID counts each block plus each label line written before it: a labelled first block
      // gets 0, the next block gets 2.
      int countID = 0;

      // This code will decompile the drive programming access code
      if (!string.IsNullOrEmpty(module.DriveProgramAccessCode) && !this.isAccessCodeRecovered)
      {
        code.AppendLine("#disp_code " + module.DriveProgramAccessCode);
        this.isAccessCodeRecovered = true;
      }

      var list = new List<ICABlock>(unit.Blocks);

      // Text order follows block number; every block must be an ICAAtomicBlock, since the `as`
      // casts give null for anything else.
      list.Sort((x, y) => (x as ICAAtomicBlock).BlockNumber.CompareTo((y as ICAAtomicBlock).BlockNumber));

      foreach (var block in list)
      {
        var b = new TextEditorBlock((ICAAtomicBlock)block, countID);

        if (!string.IsNullOrEmpty(b.Label))
        {
          // Spaces are removed because a label read back from source only takes word characters
          // after the colon.
          code.AppendLine(":" + b.Label.Replace(" ", string.Empty));
          countID += 1;
        }

        switch (b.Descriptor.Type)
        {
          case BlockType.CommandAlias:
            code.Append(this.DecompileCondition(b, list));
            break;
          case BlockType.SpecialCommand:
            code.Append(this.DecompileCall(b, module));
            break;
          case BlockType.Sub:
            code.Append(this.DecompileSub(b, unit.Name));
            break;
          case BlockType.Jump:
            code.Append(this.DecompileJump((AtomicBlock)b, list));
            break;
          // A label block adds no line of its own; its label was already written above.
          case BlockType.Label:
            break;
          default:
            code.AppendLine(b.ToString("lower", null));
            break;
        }

        ++countID;

        textcompilationUnit.Blocks.Add(b);
      }

      // Remove all new lines in the end of the code
      if (code.Length > 2)
      {
        code = code.Remove(code.Length - 2, 2);
      }

      textcompilationUnit.Code = code.ToString();
      textcompilationUnit.Name = textcompilationUnit.Name.Replace(" ", string.Empty);
      
      return textcompilationUnit;
    }

    /// <summary>
    /// Determine whether a text line of this programming language is the beginnning of a compilation unit.
    /// </summary>
    /// <param name="line">Text line without new line character.</param>
    /// <returns>true if line represents the beginning of a compilation unit, false otherwise.</returns>
    public bool IsStartCompilationUnitLine(string line)
    {
      string start = TextEditorTextUtilities.StartWord(line);
      var subs = this.reservedWords.Where(r => r.ReservedType == ReservedWordType.Subroutine || r.ReservedType == ReservedWordType.Declaration);

      // This only guards against a table with no subroutine or declaration words.
      if (subs.Count() == 0)
      {
        return false;
      }

      // Only a start word equal to a Subroutine entry marks the start of a unit.
      if (subs.Contains(new ReservedWord(start, ReservedWordType.Subroutine)))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// This function will reset the compile manager to NEW state.
    /// </summary>
    public void Reset()
    {
      this.DriveProgrammingAccessCode = string.Empty;
      this.isAccessCodeRecovered = false;
      this.compilationResults.Clear();
      this.preprocesorManager.Reset();

      if (this.labelVisitor.Labels.Count > 0)
      {
        this.labelVisitor.Clear();
      }

      if (this.labelVisitor.ListErrors.Count > 0)
      {
        this.labelVisitor.ListErrors.Clear();
      }
    }

    /// <summary>
    /// Validates the program checksum.
    /// </summary>
    /// <param name="code">The code to be validated.</param>
    /// <returns>True if the checksum is valid, false otherwise.</returns>
    public bool ValidateChecksum(byte[] code)
    {
      // A new EzSQProgram is used for each check; nothing is kept here.
      var program = new EzSQProgram();
      return program.ValidateChecksum(code);
    }

    /// <summary>
    /// This function will only prepare the EzSQ file, without compile or generate errors.
    /// </summary>
    /// <param name="module">The ICAModule module to preprocess.</param>
    /// <returns>Preprocessed errors.</returns>
    public ICollection<ICACompilationResult> PreProcess(ICAModule module)
    {
      // Only the preprocessor is reset; results from earlier calls stay in the list until Compile
      // or Reset clears it.
      this.preprocesorManager.Reset();

      foreach (ICAProgramUnit unit in module.Units)
      {
        var ezsqUnit = unit as ICATextCompilationUnit;
        if (ezsqUnit != null)
        {
          try
          {
            ReadOnlyCollection<ICACompilationResult> results = this.preprocesorManager.ParseUnit(ezsqUnit);

            if (results.Count > 0)
            {
              this.compilationResults.AddRange(results);
            }

            // Read after every text unit, so the code of the last unit processed wins.
            this.DriveProgrammingAccessCode = this.preprocesorManager.AccessCode;
          }
          catch (GenericTextCompilerDriveProgrammingException ex)
          {
            this.RegisterException(ezsqUnit, ex, this.GetTabName(ezsqUnit, module));
          }
        }
      }

      return this.Errors;
    }
    #endregion Methods

    #region Decompiler Methods
    /// <summary>
    /// This decompile item is different because it needs to convert the block number for a call.
    /// </summary>
    /// <param name="block">Block.</param>
    /// <param name="list">List of blocks.</param>
    /// <returns>The start of the command with the call.</returns>
    private string DecompileCondition(AtomicBlock block, ICollection<ICABlock> list)
    {
      var args = block.Arguments.Where(b => b.Descriptor.Type == BlockArgumentType.CallCondition).ToList();
      if (args.Count == 0)
      {
        string message = StringResources.FunctionBlocks_TextCompilerErrorCallNotFound;
        throw new DriveProgrammingException(string.Format(CultureInfo.CurrentUICulture, message, string.Empty));
      }

      var argumentCall = args.First();
      // The CallCondition value is the number of the target block; First throws
      // InvalidOperationException when no block has that number.
      string label = list.Cast<ICAAtomicBlock>().Where(b => b.BlockNumber == argumentCall.CurrentValue).First().Label;

      return block.ToString("lower", null) + " " + label + this.carriageReturn;
    }

    /// <summary>
    /// This decompile item is different because it needs to convert the block number for a call.
    /// </summary>
    /// <param name="block">Block.</param>
    /// <param name="module">The module that the block will be inserted.</param>
    /// <returns>The start of the command with the call.</returns>
    private string DecompileCall(AtomicBlock block, ICAModule module)
    {
      var args = block.Arguments.Where(b => b.Descriptor.Type == BlockArgumentType.CallProgramNumber).ToList();
      if (args.Count == 0)
      {
        string message = StringResources.FunctionBlocks_TextCompilerErrorCallNotFound;
        throw new DriveProgrammingException(string.Format(CultureInfo.CurrentUICulture, message, string.Empty));
      }

      var argumentCall = args.First();
      // The CallProgramNumber value is a unit number; First throws InvalidOperationException when
      // no unit in the module has it.
      string callName = module.Units.Cast<ICAProgramUnit>().Where(p => p.UnitNumber == argumentCall.CurrentValue).First().Name;

      return block.Name.ToLowerInvariant().Trim() + " " + callName.Replace(" ", string.Empty) + this.carriageReturn;
    }

    /// <summary>
    /// This decompile item is different because it needs to convert the block number for a call.
    /// </summary>
    /// <param name="block">Block.</param>
    /// <param name="name">SUB name.</param>
    /// <returns>The start of the command with the call.</returns>
    private string DecompileSub(AtomicBlock block, string name)
    {
      // Only the presence of a SubNumber argument is checked; its value is not used in the text.
      var args = block.Arguments.Where(b => b.Descriptor.Type == BlockArgumentType.SubNumber).ToList();
      if (args.Count == 0)
      {
        string message = StringResources.FunctionBlocks_TextCompilerErrorCallNotFound;
        throw new DriveProgrammingException(string.Format(CultureInfo.CurrentUICulture, message, name));
      }

      return block.ToString("lower", null) + this.carriageReturn;
    }

    /// <summary>
    /// This decompile item is different because it needs to convert the block number for a goto.
    /// </summary>
    /// <param name="block">Block.</param>
    /// <param name="list">list of blocks.</param>
    /// <returns>The start of the command with the goto.</returns>
    private string DecompileJump(AtomicBlock block, ICollection<ICABlock> list)
    {
      var args = block.Arguments.Where(b => b.Descriptor.Type == BlockArgumentType.CallCondition).ToList();
      if (args.Count == 0)
      {
        throw new DriveProgrammingException(StringResources.FunctionBlocks_TextCompilerErrorCallNotFound);
      }

      var argumentCall = args.First();
      string label = list.Cast<ICAAtomicBlock>().Where(b => b.BlockNumber == argumentCall.CurrentValue).First().Label;

      // A jump whose target block has no label produces no line at all.
      if (label == null)
      {
        return string.Empty;
      }

      return block.ToString("lower", null) + " " + label.Replace(" ", string.Empty) + this.carriageReturn;
    }
    #endregion Decompiler Methods

    #region Private methods
    /// <summary>
    /// Count lines
    /// </summary>
    /// <param name="code">Code</param>
    /// <returns>Number of lines</returns>
    private int CountLine(string code)
    {
      // Counts pieces between '\r' characters: "a\r\nb" gives 2, while text using only '\n' gives
      // 1.
      return code.Split('\r').Length;
    }

    /// <summary>
    /// Get last word to generate error
    /// </summary>
    /// <param name="code">Code</param>
    /// <param name="line">Line of the error</param>
    /// <returns>Last word</returns>
    private string GetLastWord(string code, int line)
    {
      line = line - 1;
      var startWord = 0;
      var ezsqCode = code.Trim().Remove(10).Split('\r');
      if (line < ezsqCode.Length)
      {
        return this.LastWord(ezsqCode[Math.Max(0, line)], out startWord);
      }

      return string.Empty;
    }

    /// <summary>
    /// Get last word of a string and start word to generate errors
    /// </summary>
    /// <param name="code">Code</param>
    /// <param name="startWord">The start of the word, in different way the method return zero</param>
    /// <returns>Last word of the line</returns>
    private string LastWord(string code, out int startWord)
    {
      startWord = 0;
      // Returns the piece after the last space once trimmed: "x = 1" gives "1".
      var ezsqCode = code.Trim().Replace("\r\n", " ").Split(' ');
      string lastWord = ezsqCode[ezsqCode.Length - 1];

      char[] charArray = lastWord.ToCharArray();
      for (int i = 0; i < charArray.Length; i++)
      {
        bool isEmpty = charArray[i].Equals(' ');
        if (!isEmpty)
        {
          startWord = i;
          break;
        }
      } 

      return lastWord;
    }

    /// <summary>
    /// Get error list from the ANTLR parser
    /// </summary>
    /// <param name="programUnit">Program unit</param>
    /// <param name="tabName">Tab name</param>
    private void GetListErrors(ICACompilationUnit programUnit, string tabName)
    {
      string errorMessage = StringResources.FunctionBlocks_TextCompilerErrorGeneric;
      foreach (RecognitionException exception in this.parser.ExceptionList)
      {
        var result = new TextCompilationResult();
        var lastWord = string.Empty;

        var ex = exception as MismatchedTokenException;
        if (ex != null) 
        {
          // This means that the error is the end of the line. This can be caused on goto just before end of code.
          if (ex.Expecting == 38 && ex.Line == 0) 
          {
            var startWord = 0;
            var code = ((ICATextCompilationUnit)programUnit).Code;
            exception.Line = this.CountLine(code);
            lastWord = this.LastWord(code, out startWord);
            exception.CharPositionInLine = startWord;
          } 
          else if (ex.Expecting == 38 && ex.Line == 1)
          { 
            // This means error in the last line, using ANTLR cannot find the place to set error message.
            var startWord = 0;
            var code = ((ICATextCompilationUnit)programUnit).Code;
            lastWord = this.GetLastWord(code, ex.Line);
            exception.CharPositionInLine = startWord;
          }
        }
        else
        {
          if (exception.Token != null)
          {
            if (exception.Token.Text != null && (exception.Token.Text.Equals("\r\n") || exception.Token.Text.Equals("\n")))
            {
              errorMessage = StringResources.FunctionBlocks_TextCompilerErrorCommandNotFound;
              // The code is split on Environment.NewLine, which is "\r\n" on .NET Framework, so
              // line indexes match the editor's lines.
              string[] code = ((ICATextCompilationUnit)(programUnit)).Code.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

              // This is the antlr base zero
              int line = Math.Max(0, exception.Line - 1);
              if (code.Length > 0) 
              {                  
                string currentLine = code[line];
                lastWord = TextEditorTextUtilities.StartWord(currentLine);
                // The command-not-found message is kept only when the line starts with a
                // ProgramControl word; otherwise the generic message is used.
                if (!this.ReservedWords.Contains(new ReservedWord(lastWord, ReservedWordType.ProgramControl)))
                {
                  errorMessage = StringResources.FunctionBlocks_TextCompilerErrorGeneric;
                }
              }
            }
            else
            {
              errorMessage = StringResources.FunctionBlocks_TextCompilerErrorGeneric;
              if (exception.Token.Text != null)
              {
                lastWord = exception.Token.Text;
              }
            }
          }
        }

        result.Severity = SeverityType.Error;
        // Message arguments: {0} the offending word, {1} the unit name, {2} the line, {3} the
        // column.
        result.Message = string.Format(CultureInfo.CurrentUICulture, errorMessage, lastWord, programUnit.Name, exception.Line, exception.CharPositionInLine);
        result.Line = exception.Line;
        result.Start = exception.CharPositionInLine;
        result.Offset = exception.Index;
        result.UnitNumber = programUnit.UnitNumber;

        bool foundError = false;
        if (result.Line != 0)
        {
          foreach (ICACompilationResult r in this.compilationResults)
          {
            var value = r as TextCompilationResult;

            if (value != null)
            {
              if (value.Equals(result))
              {
                foundError = true;
                break;
              }
            }
          }

          if (!foundError)
          {
            this.compilationResults.Add(result);
          }
        }
      }
    }

    /// <summary>
    /// Log an compilation error for EzSQ_Application
    /// </summary>
    /// <param name="textModule">Compilation module</param>
    /// <param name="ex">Exception</param>
    /// <param name="tabName">Tab name</param>
    private void RegisterException(ICATextCompilationUnit textModule, Exception ex, string tabName)
    {
      var exceptionResult = new TextCompilationResult();
      exceptionResult.Severity = SeverityType.Error;
      exceptionResult.Message = ex.Message;
      exceptionResult.Line = 0;
      exceptionResult.Start = 0;
      exceptionResult.UnitNumber = textModule.UnitNumber;

      this.compilationResults.Add(exceptionResult);
    }

    /// <summary>
    /// Log an compilation error for EzSQ_Application
    /// </summary>
    /// <param name="textModule">Compilation module</param>
    /// <param name="aex">Exception</param>
    /// <param name="tabName">Tab name</param>
    private void RegisterException(ICATextCompilationUnit textModule, GenericTextCompilerDriveProgrammingException aex, string tabName)
    {
      var exceptionResult = new TextCompilationResult();
      exceptionResult.Severity = aex.Severity;
      exceptionResult.Message = aex.Message;
      exceptionResult.Line = aex.Line;
      exceptionResult.Start = aex.StartIndex;
      exceptionResult.UnitNumber = textModule.UnitNumber;

      this.compilationResults.Add(exceptionResult);
    }

    /// <summary>
    /// Compiles EzSQ Compilation Unit
    /// </summary>
    /// <param name="rootNode">Tree abstract syntax root nodes</param>
    /// <param name="labelVisitor">Label statement visitor</param>
    /// <param name="compilationUnit">Compilation unit</param>
    /// <param name="compilerAlias">Preprocessor Compiler Manager</param>
    private void CompileTextCompilationUnit(AbstractStatement rootNode, LabelStatementVisitor labelVisitor, ICATextCompilationUnit compilationUnit, PreprocessorCompilerManager compilerAlias)
    {
      var parser = new BlockParserStatementVisitor(compilationUnit, labelVisitor.Labels, compilerAlias);
      parser.FunctionManager = this.device.FunctionManager;

      try
      {
        rootNode.Accept(parser);

        if (parser.ListErrors.Count > 0)
        {
          foreach (Exception ex in parser.ListErrors)
          {
            var aex = ex as GenericTextCompilerDriveProgrammingException;
            if (aex != null)
            {
              this.RegisterException(compilationUnit, (GenericTextCompilerDriveProgrammingException)ex, this.tabName);
            }
          }
        }
      }
      catch (GenericTextCompilerDriveProgrammingException ex)
      {
        this.RegisterException(compilationUnit, ex, this.tabName);
      }
      catch (DriveProgrammingException ex)
      {
        this.RegisterException(compilationUnit, ex, this.tabName);
      }
      catch (Exception ex)
      {
        this.RegisterException(compilationUnit, ex, this.tabName);
      }
    }

    /// <summary>
    /// Get subroutine tab name
    /// </summary>
    /// <param name="taskName">Task name</param>
    /// <param name="subName">SUB name</param>
    /// <returns>Get string with Sub format</returns>
    private string GetSubroutineTabName(string taskName, string subName)
    {
      // With SubroutineMask "{0}: {1}", task "Main" and sub "Sub1" give "Main: Sub1".
      return string.Format(CultureInfo.InvariantCulture, SubroutineMask, taskName, subName);
    }

    /// <summary>
    /// Get the name of the tab.
    /// </summary>
    /// <param name="programUnit">Unit that contain the tab.</param>
    /// <param name="module">Module that contain the tab.</param>
    /// <returns>Name of the tab</returns>
    private string GetTabName(ICAProgramUnit programUnit, ICAModule module)
    {
      if (programUnit.IsSubroutine)
      {
        var task = string.Empty;
        var bodyName = module.Units.Where(listOfUnits => listOfUnits.UnitNumber == programUnit.ParentUnitNumber);
        // When no unit matches the parent number, the task part is empty and the name starts with
        // ": ".
        if (bodyName.Count() > 0)
        {
          task = bodyName.First().Name;
        }

        return this.GetSubroutineTabName(task, programUnit.Name);
      }

      return programUnit.Name;
    }
    #endregion Private methods
  }
}
