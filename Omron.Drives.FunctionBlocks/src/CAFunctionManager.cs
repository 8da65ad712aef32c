using System;
using System.Collections.Generic;
using System.Text;
using Omron.Common.DataModel;
using System.Globalization;

using Omron.Drives;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Omron.Drives.FunctionBlocks.TextEditor;

using Omron.Common.CXDrive.Resources;
using System.Collections;
using Omron.Drives.FunctionBlocks.EzSQDomain;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;

using Omron.Drives.FunctionBlocks.TextEditor.Views;

using Omron.Drives.Catalog;
using Omron.Drives.Views.ControlsResources;

namespace Omron.Drives.FunctionBlocks
{
  /// <summary>
  /// Implementacion CAFunctionManager
  /// </summary>
  public class CAFunctionManager : IFunctionManager, ICAFunctionManager, IDisposable
  {
    #region Constants

    public int ProgramNumber { get; set; }
    /// <summary>
    /// Reads codeGen, so it is only valid after Initialize has created the code generator.
    /// </summary>
    public bool ProgramNumberAllowed
    {
      get 
      {
        return (codeGen.GetType() == typeof(EzSQCodeGenerator));
      }
    }
    private ICALanguage currentLanguage = DeviceLanguage.Default;

    #endregion Constants

    #region Variables

    #region Private stuff

    private IDevice device;
    private DatabaseManager databaseManager;
    private int maxBlocks;
    private int maximumBytecodeLength;
    private int maxTasks;
    private bool subroutinesAllowed;
    private bool fixedBlockNumbersAllowed;
    private bool monitoringEnabled;
    private ICodeGenerator codeGen;
    private IModelVerifier verifier;
    private ICAFlowchartParser flowchartParser;
    private ICACompilationManager compilationManager;
    private ICodeParser codeParser;
    private IProgramTracer programTracer;
    private ICAProgramPasswordManager passwordManager;
    private byte[] code;
    private bool compiled;
    private string editorData;
    private ICollection<ICABlockDescriptor> supportedFunctions;
    private int lastUnitNumber;
    private List<string> preprocessorDirectives;
    private DriveProgramData oldProgramData;
    private bool restoringOldProgram;

    #endregion Private stuff

    #endregion Variables

    /// <summary>
    /// Constructor.
    /// </summary>
    public CAFunctionManager(IDevice device, ICALanguage language)
    {
      this.device = device;
      ProgramNumber = 1;
      currentLanguage = language;
    }

    #region Events

    /// <summary>
    /// Raised when the drive program is serialized, deserialized or cleared.
    /// </summary>
    public event EventHandler<DriveProgramSerializingEventArgs> DriveProgramSerializing;

    /// <summary>
    /// Raised when the bytecode has been uploaded from the drive.
    /// </summary>
    public event EventHandler<BytecodeUploadedEventArgs> BytecodeUploaded;

    #endregion Events

    #region Properties

    /// <summary>
    /// Gets or sets CurrentLanguage.
    /// </summary>
    /// <value>The drive current language.</value>
    public ICALanguage CurrentLanguage
    {
      get
      {
        return currentLanguage;
      }
      set
      {
        // Must only be changed after Initialize, which creates databaseManager; a different value
        // set earlier dereferences a null field.
        if (currentLanguage != value)
        {
          currentLanguage = value;
          databaseManager.CurrentLanguage = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets Code.
    /// </summary>
    /// <value>The drive code.</value>
    public byte[] Code
    {
      get
      {
        // Bytecode kept from an earlier step is hidden until compiled is set again.
        return compiled ? code : null;
      }
      set
      {
        code = value;
        // Any non-null array counts as compiled code.
        compiled = value != null;
      }
    }

    /// <summary>
    /// Gets or sets IsCompiled.
    /// </summary>
    /// <value>The drive is compiled.</value>
    public bool IsCompiled
    {
      get 
      {
        // With no code generator the answer depends on whether the drive reports a document
        // program, not on local state.
        if (codeGen == null) return HasDocumentProgram;
        return compiled; 
      }
    }

    /// <summary>
    /// Gets or sets IsExecuting.
    /// </summary>
    /// <value>The drive is executing.</value>
    public bool IsExecuting
    {
      get;
      set;
    }

    /// <summary>
    /// Gets a value indicating whether drive has document program.
    /// </summary>
    /// <value>The drive has document program.</value>
    public bool HasDocumentProgram
    {
      get
      {
        return device.FunctionCommunicationManager.HasDocumentProgram();
      }
    }

    /// <summary>
    /// Gets a value indicating whether drive has drive program.
    /// </summary>
    /// <value>The drive has drive program.</value>
    public bool HasDriveProgram
    {
      get
      {
        return device.FunctionCommunicationManager.HasDriveProgram();
      }
    }

    /// <summary>
    /// Gets whether device supports run state monitoring.
    /// </summary>
    /// <value>Device supports run state monitoring.</value>
    public bool SupportsRunMonitoring
    {
      get
      {
        return device.FunctionCommunicationManager.SupportsRunMonitoring();
      }
    }

    /// <summary>
    /// Gets whether program is running on device.
    /// </summary>
    /// <value>Program is running on device.</value>
    public bool IsProgramRunning
    {
      get
      {
        return device.FunctionCommunicationManager.IsProgramRunning();
      }
    }

    /// <summary>
    /// Gets a NeedsPowerCycleWhileClearingProgram.
    /// </summary>
    /// <value>Needs Power cycle after clearing program... otherwise the MC will not work ok.</value>
    public bool NeedsPowerCycleWhenClearingProgram
    {
      get
      {
        return device.FunctionCommunicationManager.NeedsPowerCycleWhenClearingProgram();
      }
    }

    /// <summary>
    /// Gets or sets the maxBlocks.
    /// </summary>
    /// <value>The maxBlocks.</value>
    public int MaximumBlocks
    {
      get { return maxBlocks; }
    }

    /// <summary>
    /// Gets or sets the maxTasks.
    /// </summary>
    /// <value>The maxTasks.</value>
    public int MaximumTasks
    {
      get { return maxTasks; }
    }

    /// <summary>
    /// Gets or sets the Maximum Bytecode Length.
    /// </summary>
    /// <value>The maximumBytecodeLength.</value>
    public int MaximumBytecodeLength
    {
      get { return maximumBytecodeLength; }
    }

    /// <summary>
    /// Gets or sets the subroutinesAllowed.
    /// </summary>
    /// <value>The subroutinesAllowed.</value>
    public bool AreSubroutinesAllowed
    {
      get { return subroutinesAllowed; }
    }

    /// <summary>
    /// Gets or sets the fixedBlockNumbers Allowed.
    /// </summary>
    /// <value>The allowFixedBlockNumbers.</value>
    public bool AllowFixedBlockNumbers
    {
      get { return fixedBlockNumbersAllowed; }
    }

    /// <summary>
    /// Gets a value indicating whether flowchart editor is supported.
    /// </summary>
    /// <value><c>true</c> if supported; otherwise, <c>false</c>.</value>
    public bool IsProgramEditorSupported
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets whether text editor is supported.
    /// </summary>
    /// <value><c>true</c> if supported; otherwise, <c>false</c>.</value>
    public bool IsTextEditorSupported
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets or sets the DriveSupportedVariables.
    /// </summary>
    /// <value>The supportedVariables.</value>
    public ICollection<ICABlockArgument> SupportedVariables
    {
      get
      {
        return LoadVariables();
      }
    }

    /// <summary>
    /// Gets or sets the supportedFunctions.
    /// </summary>
    /// <value>The supportedFunctions.</value>
    public ICollection<ICABlockDescriptor> SupportedFunctions
    {
      get { return supportedFunctions; }
      private set { supportedFunctions = value; }
    }

    /// <summary>
    /// Gets the device.
    /// </summary>
    /// <value>The device.</value>
    public ICADevice Device
    {
      get { return (ICADevice)device; }
    }

    /// <summary>
    /// Gets the FlowchartParser.
    /// </summary>
    public ICAFlowchartParser FlowchartParser
    {
      get { return flowchartParser; }
    }

    /// <summary>
    /// Gets the PasswordManager.
    /// </summary>
    public ICAProgramPasswordManager PasswordManager
    {
      get { return passwordManager; }
    }

    /// <summary>
    /// Gets or sets the parameters.
    /// </summary>
    /// <value>The var parameters.</value>
    public ICollection<ICAParameter> Parameters
    {
      get
      {
        // Queried on every read, so the result follows the current parameter set.
        return ((ICABaseDevice)device).ParameterManager.FindParametersByRole("FBPARAM");
      }
    }

    /// <summary>
    /// Gets the preprocessor directives supported by the compilation manager.
    /// </summary>
    public ICollection<string> PreprocessorDirectives
    {
      get
      {
        // Built once from the compilation manager's reserved words and then cached. Callers get
        // the cached list itself, so changing it changes what later reads return.
        if (preprocessorDirectives != null)
        {
          return(preprocessorDirectives);
          
        }
        else
        {
          preprocessorDirectives = new List<string>();
          List<ReservedWord> reservedWords = new List<ReservedWord>(Device.FunctionManager.CompilationManager.ReservedWords);
          IEnumerable<ReservedWord> directives = from ReservedWord reservedWordsList in reservedWords where reservedWordsList.ReservedType == ReservedWordType.Preprocessor select reservedWordsList;
          
          foreach (ReservedWord directive in directives)
          {
            preprocessorDirectives.Add(directive.Token);
          }
          return preprocessorDirectives;
        }
        
      }
    }


    /// <summary>
    /// Property that returns the EditorData in a serialized format.
    /// </summary>
    public string EditorSerializedData
    {
      get
      {
        return editorData;
      }
      set
      {
        editorData = value;
      }
    }

    /// <summary>
    /// Gets or sets whether monitoring is enabled.
    /// </summary>
    public bool EnableMonitoring
    {
      get { return monitoringEnabled; }
      set { monitoringEnabled = value; }
    }

    /// <summary>
    /// Gets the CurrentBlock being executed.
    /// </summary>
    /// <value>The current block.</value>
    public int CurrentBlock
    {
      // Always 0 here.
      get { return 0; }
    }

    /// <summary>
    /// Indicates if with the current language (Flowchart/TextEditor) the drive has a document program.
    /// </summary>
    public bool HasDocumentProgramInBytecode
    {
      // Looks at the raw array and ignores the compiled flag.
      get { return code != null; }
    }

    /// <summary>
    /// Indicates if there are one or more of UserDefined parameters with a value different to the default one.
    /// </summary>
    public bool HasDocumentProgramInParameters
    {
      get
      {
        // True on the first parameter whose value differs from its default; no parameters gives
        // false.
        foreach (ICAParameter par in Parameters)
        {
          if (par.CurrentValue != par.DefaultValue)
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Indicates if there is a valid program in the Flowchart/TextEditor.
    /// </summary>
    public bool HasDocumentProgramInEditor
    {
      get
      {
        // Serializing first lets DriveProgramSerializing handlers refresh editorData before it is
        // inspected.
        OnDriveProgramSerialize(DriveProgramSerializeOperation.Serialize, DriveProgramSerializeOrigin.None);

        string data = editorData;
        if (!string.IsNullOrEmpty(data))
        {
          // Only text editor or flowchart editor XML counts; any other non-empty data gives false.
          if (data.Contains("<TextEditor") || data.Contains("<FlowchartEditor"))
            return (!XmlProgramSerializer.IsSerializedProgramEmpty(data));
        }

        return false;
      }
    }

    #region Invariants

    /// <summary>
    /// Invariant.
    /// </summary>
    /// <returns><c>true</c> if invariant verification passed; otherwise, <c>false</c>.</returns>
    public bool Invariant()
    {
      // Skipped without a code generator, because IsCompiled then reflects the drive rather than
      // the code field.
      if (codeGen != null)
      {
        if (this.IsCompiled && code == null) return false;
        if (!IsCompiled && code != null) return false;
      }
      return true;
    }

    #endregion Invariants

    /// <summary>
    /// Gets the compiler manager.
    /// </summary>
    /// <value>The compiler manager.</value>
    public ICACompilationManager CompilationManager
    {
      get
      {
        return compilationManager;
      }
    }

    #endregion Properties

    #region FBManager Members

    /// <summary>
    /// Serialize.
    /// </summary>
    /// <returns>XML document with the drive program.</returns>
    public string Serialize()
    {
      XmlProgramSerializer xmlProgramSerializer = new XmlProgramSerializer(this);
      return xmlProgramSerializer.Serialize();
    }

    /// <summary>
    /// Deserialize.
    /// </summary>
    /// <param name="xmlProgramData">The XML program data to deserialize.</param>
    /// <returns>Deserialization result.</returns>
    public bool Deserialize(string xmlProgramData)
    {
      // Null or empty input clears the program and still counts as success.
      if (string.IsNullOrEmpty(xmlProgramData))
      {
        ClearProgram();
        return true;
      }

      XmlProgramSerializer xmlProgramSerializer = new XmlProgramSerializer(this);
      return xmlProgramSerializer.Deserialize(xmlProgramData);
    }

    /// <summary>
    /// Verify.
    /// </summary>
    /// <param name="programModule">The program module.</param>
    /// <returns>Verify process result.</returns>
    public ICollection<ICACompilationResult> Verify(ICAModule programModule)
    {
      return verifier.Verify(programModule);
    }

    /// <summary>
    /// Compiles the specified programModule.
    /// </summary>
    /// <param name="programModule">The program module.</param>
    /// <returns>Compile process result.</returns>
    public ICollection<ICACompilationResult> Compile(ICAModule programModule)
    {
      // Reset first, so a program that fails verification leaves the manager not compiled.
      compiled = false;

      ICollection<ICACompilationResult> results = verifier.Verify(programModule);

      bool verificationError = false;
      // A single result of Error severity stops code generation; warnings and information results
      // do not.
      foreach (ICACompilationResult result in results)
      {
        if (result.Severity == SeverityType.Error)
        {
          verificationError = true;
          break;
        }
      }

      if (!verificationError)
      {
        // Generate code.
        code = codeGen.Compile(programModule);

        string envName = System.Diagnostics.FileVersionInfo.GetVersionInfo(
            System.Reflection.Assembly.GetEntryAssembly().Location).FileDescription;
        string envVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(
            System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion;
        RegistrySettingsSerializer registrySettingsSerializer = new RegistrySettingsSerializer(envVersion, envName);
        // With the SystemTest setting at 1, a hex listing of the bytecode is added to the results
        // as an Information entry.
        int systemTest = (int)registrySettingsSerializer.GetSettingsProperty("SystemTest", 0);

        if (systemTest == 1)
          LogBytecode(results);

        // Runs even when the generator returned null, which sends a null bytecode to the
        // parameters.
        compiled = code != null;
        CopyBytecodeToParameters();
      }

      return results;
    }

    /// <summary>
    /// Decompiles the drive bytecode into a programModule
    /// </summary>
    /// <returns>
    /// ProgramModel object with the bytecode
    /// </returns>
    public ICAModule Decompile()
    {
      // Returns null before Initialize or after Close, and Upload then uses program number 1.
      if (codeParser == null) return null;

      // Autodownload is switched off only while the parser gets the variables and parses, then
      // switched back on.
      if (codeParser.ProgramBytecodeIncludesVariables)
      {
        ((IParameterManager)((ICABaseDevice)device).ParameterManager).DisableTemporallyAutodownload = true;
        codeParser.Variables = SupportedVariables;
      }
      ICAModule programModule = codeParser.Parse(code);
      if (codeParser.ProgramBytecodeIncludesVariables)
      {
        ((IParameterManager)((ICABaseDevice)device).ParameterManager).DisableTemporallyAutodownload = false;
      }
      return programModule;
    }

    /// <summary>
    /// Starts the execution.
    /// </summary>
    public void StartExecution()
    {
      device.FunctionCommunicationManager.Start();
      IsExecuting = true;
    }

    /// <summary>
    /// Stops the execution.
    /// </summary>
    public void StopExecution()
    {
      device.FunctionCommunicationManager.Stop();
      IsExecuting = false;
    }

    /// <summary>
    /// Start the FB trace.
    /// </summary>
    public void StartTrace()
    {
      device.FunctionCommunicationManager.StartTrace();
    }

    /// <summary>
    /// Stop the FB trace.
    /// </summary>
    public void StopTrace()
    {
      device.FunctionCommunicationManager.StopTrace();
    }

    /// <summary>
    /// Trace.
    /// </summary>
    /// <param name="pars">The pars.</param>
    /// <returns>Trace result.</returns>
    public ICollection<ICAProgramTraceInfo> Trace(ICollection<ICAParameter> pars)
    {
      return programTracer.GetProgramStatus(pars);
    }

    /// <summary>
    /// Upload the program bytecode from the drive.
    /// </summary>
    /// <param name="devicePassword">Password for the device.</param>
    public void Upload(string devicePassword)
    {
      // Cleared first so editor content from the previous program is not paired with the uploaded
      // bytecode.
      this.editorData = null;

      // If there's a password set and we have no Upload allowed, then try to clear the device password.
      bool clearPasswordInDevice = !passwordManager.TransferAllowed;
      // A device password is cleared only when transfer is not allowed. A failed clear throws
      // before anything is read from the drive.
      if (clearPasswordInDevice && passwordManager.HasPasswordInDevice)
      {
        if (!passwordManager.ClearDevicePassword(devicePassword))
          throw new DriveProgrammingException(StringResources.FunctionBlocks_PasswordTransferNotAllowed);
      }

      // Local password state is reset before reading, so it does not carry over from the previous
      // program.
      passwordManager.Reset();
      
      try
      {
        code = device.FunctionCommunicationManager.Upload();

        // compiled follows whether the drive returned any bytecode.
        compiled = code != null;
      }
      finally
      {
        // If previously the password was in the device and has been cleared, it should be explicitly restored.
        if (clearPasswordInDevice && !string.IsNullOrEmpty(devicePassword))
        {
          // The password is stored in the document before being written back to the device. This
          // runs whenever transfer is not allowed and a password was given, even if the device had
          // none.
          passwordManager.Change(devicePassword, true);
          if (!passwordManager.SetDevicePassword(devicePassword))
            throw new DriveProgrammingException(StringResources.FunctionBlocks_PasswordErrorRestoringPassword);
        }
      }

      ICAModule programModule = null;

      programModule = Decompile();

      if (programModule != null)
        ProgramNumber = programModule.ProgramNumber;
      else
        ProgramNumber = 1;

      OnBytecodeUploaded(programModule);
    }

    /// <summary>
    /// Downloads the bytecode to the drive.
    /// </summary>
    /// <param name="devicePassword">Password for the device.</param>
    public void Download(string devicePassword)
    {
      // If there's a password set and we have no Download allowed, then try to clear the device password.
      bool clearPasswordInDevice = !passwordManager.TransferAllowed;
      if (clearPasswordInDevice && passwordManager.HasPasswordInDevice)
      {
        if (!passwordManager.ClearDevicePassword(devicePassword))
          throw new DriveProgrammingException(StringResources.FunctionBlocks_PasswordTransferNotAllowed);
      }

      try
      {
        // The current code is sent when either the drive has a document program or a compile
        // succeeded; otherwise null is sent.
        if (HasDocumentProgram || compiled)
        {
          device.FunctionCommunicationManager.Download(code);
        }
        else
        {
          device.FunctionCommunicationManager.Download(null);
        }
      }
      finally
      {
        // After the transfer, the document's password is written to the device.
        if (clearPasswordInDevice && passwordManager.HasPasswordInDocument)
        {
          if (!passwordManager.SetDevicePassword(passwordManager.PasswordAsString))
            throw new DriveProgrammingException(StringResources.FunctionBlocks_PasswordErrorSettingPassword);
        }
      }
    }

    /// <summary>
    /// Compare the program loaded in memory with the one in the drive.
    /// </summary>
    /// <returns>Compare result.</returns>
    public ProgramsComparisonResult Compare(string devicePassword)
    {
      // If there's a password set and we have no Download allowed, then try to clear the device password.
      bool forceUnlockPass = !passwordManager.TransferAllowed;
      // Same unlock as Upload. On restore the password is only written to the device, not stored
      // in the document.
      if (forceUnlockPass && passwordManager.HasPasswordInDevice)
      {
        if (!passwordManager.ClearDevicePassword(devicePassword))
          throw new DriveProgrammingException(StringResources.FunctionBlocks_PasswordTransferNotAllowed);
      }

      ProgramsComparisonResult result;
      try
      {
        result = device.FunctionCommunicationManager.Compare();
      }
      finally
      {
        // If previously the password was in the device and has been cleared, it should be explicitly restored.
        if (forceUnlockPass && !string.IsNullOrEmpty(devicePassword))
        {
          if (!passwordManager.SetDevicePassword(devicePassword))
            throw new DriveProgrammingException(StringResources.FunctionBlocks_PasswordErrorRestoringPassword);
        }
      }

      return result;
    }

    /// <summary>
    /// Returns if the program in document can be imported in current device.
    /// </summary>
    /// <param name="model">Device Model</param>
    /// <param name="firmware">Device Firmware</param>   
    /// <returns>true, if FB program can be imported</returns>
    public bool CanImportProgram(string model, string firmware)
    {
      // Matches on the device series only.
      return (Device.Connection.Firmware.Model.Family.Series == model);
    }

    /// <summary>
    /// Repaints the workspace color of all the SelectionBorder overlaying the boxfigures
    /// </summary>
    /// <param name="module">The program module</param>
    public void RepaintWorkspace(ICAModule module)
    {
      device.FunctionCommunicationManager.RepaintWorkspace(module);
    }

    /// <summary>
    /// Repaints the workspace color of all the SelectionBorder overlaying the boxfigures
    /// for a specific CompilationUnit
    /// </summary>
    /// <param name="compilationUnit">The compilation unit</param>
    public void RepaintWorkspace(int compilationUnit)
    {
      device.FunctionCommunicationManager.RepaintWorkspace(compilationUnit);
    }

    #region IDisposable Members

    /// <summary>
    /// Releases the resources used by the manager.
    /// </summary>
    public void Dispose()
    {
      // Closes the database and skips finalization.
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    #endregion FBManager Members
    #region Private Members

    protected void UpdateFBParameterOptionsWithParameterNames()
    {
      List<ICAOption> options = (from supportedFunction in Device.FunctionManager.SupportedFunctions
                                 from arguments in supportedFunction.Arguments
                                 where arguments.Name.Equals("ParameterRO") || arguments.Name.Equals("ParameterRW")
                                 from argumentOption in arguments.Options
                                 select argumentOption).ToList<ICAOption>();

      // Each parameter option caption is rewritten to "index: short description" from the device
      // parameter of that index.
      foreach(ICAOption option in options)
      {
        String caption = option.Caption;
        ICAParameter parameter = null;
        String parameterIndex;
        if (String.IsNullOrEmpty(caption) ||
          caption.Equals("[SDC_PARAMINDEX]: [SDC_PARAMNAME]"))
        {
          // With no usable caption, the option value's bytes are put in big-endian order, so its
          // most significant byte becomes the first ASCII character of the index.
          byte[] bytes = BitConverter.GetBytes(option.Value);
          if (BitConverter.IsLittleEndian)
            Array.Reverse(bytes);
          parameterIndex = Encoding.ASCII.GetString(bytes);
        }
        else
        {
          // Takes the text before the first ':'; a caption without ':' makes IndexOf return -1 and
          // Remove throw ArgumentOutOfRangeException.
          parameterIndex = option.Caption.Remove(option.Caption.IndexOf(":"));
        }
        if (!String.IsNullOrEmpty(parameterIndex))
        {          
          if (Device.Parameters.TryGetValue(parameterIndex, out parameter))
          {            
            String updatedCaption = parameterIndex + ": " + parameter.ShortDescription;
            option.Caption = updatedCaption;
          }
          else
          {
            // An index with no matching drive parameter keeps its caption and is only written to
            // the debug output.
            String message = "UpdateFBParameterOptionsWithParameterNames: Parameter index <"+parameterIndex
              +"> exists in DriveProgramming options but not as 'drive' parameter";
            Debug.WriteLine(message, this.GetType().ToString());
          }
        }
      }
    }

    public void Initialize(string dbPath)
    {
      databaseManager = new DatabaseManager(dbPath);
      databaseManager.CurrentLanguage = currentLanguage;

      // The language is set before the functions are read from the database.
      SupportedFunctions = databaseManager.GetSupportedFunctions(device);

      // Must be created in this order because CodeGen constructor uses FunctionManager.SupportedFunctions
      codeGen = CodeGeneratorFactory.Create(device);

      // Must be updated here, because if done later on the reconnection then Blocks are already created without ParameterName
      // and they will  not be refreshed until any parameter of that Block is changed. (User doesn't undestand it)
      UpdateFBParameterOptionsWithParameterNames();
      // The remaining helpers are created after the options are renamed, and each is built for the
      // current device.
      verifier = ModelVerifierFactory.Create();
      codeParser = CodeParserFactory.Create(device);
      flowchartParser = FlowchartParserFactory.Create(device);
      programTracer = ProgramTracerFactory.Create(device);
      compilationManager = (ICACompilationManager)TextEditor.CodeCompilerManagerFactory.Create(device);

      DeviceDependantPropertiesInitializer properties = new DeviceDependantPropertiesInitializer();
      properties.Initialize(device);
      maxBlocks = properties.MaxBlocks;
      maximumBytecodeLength = properties.MaximumBytecodeLength;
      maxTasks = properties.MaxTasks;
      subroutinesAllowed = properties.SubroutinesAllowed;
      fixedBlockNumbersAllowed = properties.FixedBlockNumbersAllowed;
      IsProgramEditorSupported = properties.EditorSupported;
      IsTextEditorSupported = properties.IsTextEditorSupported;
      // The password manager is built from the same device properties that set the limits above.
      passwordManager = new ProgramPasswordManager(properties, device.FunctionCommunicationManager);
      properties = null;
    }

    public void Close()
    {
      // Argument options are cleared before the collection itself. Afterwards every helper is
      // null, so Initialize must run again before use; the database stays open until Dispose.
      foreach (ICABlockDescriptor bDesc in supportedFunctions)
      {
        foreach (ICABlockArgumentDescriptor arg in bDesc.Arguments)
          arg.Options.Clear();
      }

      SupportedFunctions.Clear();

      codeGen = null;
      verifier = null;
      codeParser = null;

      flowchartParser = null;
      programTracer = null;
      compilationManager = null;
      passwordManager = null;
    }

    public void ClearBytecode()
    {
      code = null;
      compiled = false;
    }

    public void ClearProgram()
    {
      ClearBytecode();
      editorData = null;
      // Clearing a program also drops the password held in the document.
      passwordManager.Reset();

      IParameterManager pManager = ((IParameterManager)((ICABaseDevice)device).ParameterManager);
      // Autodownload stays off while user-defined parameters are set back to their defaults, then
      // is switched back on.
      pManager.DisableTemporallyAutodownload = true;

      // Reset the UserDefined parameters
      int num = 0;
      string[] parameters = null;

      bool autoDownload = ((ICABaseDevice)device).ParameterManager.AutoDownload;
      if (autoDownload)
        parameters = new string[Parameters.Count];

      foreach (ICAParameter par in Parameters)
      {
        if (autoDownload)
        {
          parameters[num] = par.Index;
          num++;
        }
        par.CurrentValue = par.DefaultValue;
      }

      pManager.DisableTemporallyAutodownload = false;

      // Raised with editorData already null, so handlers receive an empty program.
      OnDriveProgramSerialize(DriveProgramSerializeOperation.Deserialize, DriveProgramSerializeOrigin.None);
    }

    public void SavePreviousProgram()
    {
      // Keeps the serialized program and its password state for RestorePreviousProgram.
      this.oldProgramData.SerializedData = Serialize();
      oldProgramData.HasPassword = passwordManager.HasPasswordInDocument;
      oldProgramData.Password = passwordManager.PasswordAsString;
    }

    public void RestorePreviousProgram()
    {
      // While set, every serialize event reports the Restore origin.
      this.restoringOldProgram = true;
      Deserialize(oldProgramData.SerializedData);
      // The password is applied after Deserialize, because clearing an empty program resets it.
      if (oldProgramData.HasPassword)
        passwordManager.Change(oldProgramData.Password, true);
      else
        passwordManager.Reset();
      this.restoringOldProgram = false;
    }

    /// <summary>
    /// Starts at 1 on the first call, and each call returns a new, higher number.
    /// </summary>
    public int GenerateUnitNumber()
    {
      lastUnitNumber++;
      return lastUnitNumber;
    }

    /// <summary>
    /// Increments the lastUnitNumber to be comparable with the readUnitNumber
    /// just in case the readUnitNumber is greater than the lastUnitNumber of this component
    /// </summary>
    /// <param name="readUnitNumber">The unitNumber read on a flowchart deserialization</param>
    public void UpdateUnitNumber(int readUnitNumber)
    {
      // Never lowers the counter. For example, after reading unit 7 the next generated number is
      // 8, so new units do not reuse numbers read from a flowchart.
      if (lastUnitNumber < readUnitNumber)
        lastUnitNumber = readUnitNumber;
    }

    /// <summary>
    /// Deserializes the module information from the editor data.
    /// </summary>
    /// <returns>The deserialized module.</returns>
    public ICAModule DeserializeModuleInfo()
    {
      XmlProgramSerializer xmlProgramSerializer = new XmlProgramSerializer(this);
      return xmlProgramSerializer.DeserializeModuleInfoFromXml(editorData);
    }

    #region Helper methods and event helpers

    /// <summary>
    /// Raises the DriveProgramSerializing event.
    /// </summary>
    /// <param name="operation">The serialize operation.</param>
    /// <param name="origin">The origin of the operation.</param>
    /// <returns>Whether the operation was cancelled.</returns>
    internal bool OnDriveProgramSerialize(DriveProgramSerializeOperation operation, DriveProgramSerializeOrigin origin)
    {
      if (DriveProgramSerializing != null)
      {
        // A restore in progress overrides the origin the caller passed.
        if (restoringOldProgram)
          origin = DriveProgramSerializeOrigin.Restore;

        DriveProgramSerializingEventArgs eventArgs = new DriveProgramSerializingEventArgs(operation, origin, editorData);
        DriveProgramSerializing(this, eventArgs);

        // Handlers may replace the editor data, and their value is kept.
        editorData = eventArgs.EditorSerializedData;
        return eventArgs.Cancelled;
      }

      // Without handlers, only Deserialize does work, reading module info from editorData; this
      // path always returns true.
      switch (operation)
      {
        case DriveProgramSerializeOperation.Deserialize:
          DeserializeModuleInfoFromXml(editorData);
          break;
        case DriveProgramSerializeOperation.Serialize:
          break;
      }
      return true;
    }

    internal void DeserializeModuleInfoFromXml(string xml)
    {
      XmlProgramSerializer xmlProgramSerializer = new XmlProgramSerializer(this);
      xmlProgramSerializer.DeserializeModuleInfoFromXml(xml);
    }

    /// <summary>
    /// Repaints the workspace and raises the BytecodeUploaded event.
    /// </summary>
    /// <param name="module">The uploaded program module.</param>
    internal void OnBytecodeUploaded(ICAModule module)
    {
      // The workspace is repainted even when the module is null or nobody listens to the event.
      RepaintWorkspace(module);
      if (BytecodeUploaded != null)
      {
        BytecodeUploadedEventArgs e = new BytecodeUploadedEventArgs(module);
        BytecodeUploaded(this, e);
      }
    }

    /// <summary>
    /// Copies the bytecode to the parameters.
    /// </summary>
    internal void CopyBytecodeToParameters()
    {
      //
      // We need to copy the program bytecode to parameters
      // in order for it to be downloaded and uploaded from the drive as well as
      // deserializing from xml and re-serializing.
      //
      if (device.FunctionCommunicationManager != null)
        device.FunctionCommunicationManager.SetFBBytecode(code);
    }

    /// <summary>
    /// Copies the values from the parameters to the Code array
    /// </summary>
    /// <remarks>
    /// This method needs to be explicitly called after the Code was uploaded to the drive it will
    /// copy the values in the Code array.
    /// </remarks>
    internal void CopyParametersToBytecode()
    {
      // compiled follows whether the drive parameters held any bytecode.
      code = device.FunctionCommunicationManager.GetFBBytecode();
      compiled = code != null;
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Free managed objects.
        if (databaseManager != null && databaseManager.Opened)
          databaseManager.Close();
      }
    }

    /// <summary>
    /// Loads the device parameters that have the variable role.
    /// </summary>
    /// <returns>The supported variables.</returns>
    private ICollection<ICABlockArgument> LoadVariables()
    {
      List<ICABlockArgument> supportedVariables = new List<ICABlockArgument>();
      bool hasRole;

      // Built fresh on every read of SupportedVariables.
      foreach (KeyValuePair<string, ICAParameter> entry in Device.Parameters)
      {
        hasRole = false;
        foreach (string role in entry.Value.Roles)
        {
          // Roles match "FBVAR" without regard to case or surrounding spaces.
          string roleUpper = role.ToUpper(CultureInfo.InvariantCulture).Trim();
          if (roleUpper == "FBVAR")
          {
            hasRole = true;
            break;
          }
        }

        if (hasRole == true)
          supportedVariables.Add(new BlockArgument(entry.Value));
      }
      return supportedVariables;
    }

    private void LogBytecode(ICollection<ICACompilationResult> results)
    {
      StringBuilder sb = new StringBuilder();

      sb.AppendLine("Program bytecode:");

      char[] hexConvTable = new char[16] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

      // Starts at -1, so the first byte gets index 0 and a line break is written before every 17th
      // byte, giving 16 bytes per line.
      int hexIndex = -1;

      foreach (byte b in code)
      {
        hexIndex++;

        if (hexIndex == 16)
        {
          sb.AppendLine(string.Empty);
          hexIndex = 0;
        }

        // Each byte is split into two nibbles; for example 0xA7 gives 10 and 7, written as
        // "\t0xA7".
        sb.AppendFormat("\t0x{0}{1}", hexConvTable[b >> 4], hexConvTable[b & 0x0F]);
      }

      results.Add(new CompilationResult(SeverityType.Information, null, sb.ToString(), string.Empty));
    }

    #endregion Helper methods and event helpers

    #endregion Private Members

  }
}
