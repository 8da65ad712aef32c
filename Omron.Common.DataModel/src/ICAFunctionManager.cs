using System;
using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Common.DataModel
{
    public interface ICAFunctionManager
    {
        event EventHandler<DriveProgramSerializingEventArgs> DriveProgramSerializing;
        event EventHandler<BytecodeUploadedEventArgs> BytecodeUploaded;

        ICALanguage CurrentLanguage { get; set; }
        bool EnableMonitoring { get; set; }

        /// <summary>
        /// CurrentBlock and the maximum values below are read-only; nothing in this interface sets
        /// them.
        /// </summary>
        int CurrentBlock { get; }
        int MaximumBlocks { get; }        
        int MaximumBytecodeLength { get; }
        int MaximumTasks { get; }
        bool AreSubroutinesAllowed { get; }
        bool AllowFixedBlockNumbers { get; }

        bool IsProgramEditorSupported { get; }
        bool IsTextEditorSupported { get; }

        ICollection<ICABlockDescriptor> SupportedFunctions { get; }
        ICollection<ICABlockArgument> SupportedVariables { get; }
        ICADevice Device { get; }
        ICAFlowchartParser FlowchartParser { get; }
        ICACompilationManager CompilationManager { get; }
        ICAProgramPasswordManager PasswordManager { get; }

        bool HasDocumentProgram { get; }
		bool HasDriveProgram { get; }
        bool SupportsRunMonitoring { get; }                
        bool IsProgramRunning { get; }
        bool NeedsPowerCycleWhenClearingProgram { get; }

        string EditorSerializedData { get; set; }
        byte[] Code { get; set; }
        bool IsCompiled { get; }
        bool IsExecuting { get; set; }
        bool ProgramNumberAllowed { get; }
        int ProgramNumber { get; set; }

        #region Language Independent Methods

        /// <summary>
        /// Serializes the data generated from the graphical editor
        /// </summary>
        /// <returns>The serialized data</returns>
        string Serialize();

        /// <summary>
        /// Deserializes the previously serialized data for the editor
        /// </summary>
        /// <param name="xmlProgramData">Serialized data</param>
        /// <returns>True if we were able to deserialize it, False otherwise</returns>
        bool Deserialize(string xmlProgramData);

        ICollection<ICACompilationResult> Verify(ICAModule programModule);
        ICollection<ICACompilationResult> Compile(ICAModule programModule);
        ICAModule Decompile();

        void StartExecution();
        void StopExecution();
        void StartTrace();
        void StopTrace();
        /// <summary>
        /// Takes the parameters to trace and returns ICAProgramTraceInfo entries, each holding a
        /// task, its internal line and a TasksStatusInfo.
        /// </summary>
        ICollection<ICAProgramTraceInfo> Trace(ICollection<ICAParameter> pars);

        void Upload(string devicePassword);
        void Download(string devicePassword);
        void ClearProgram();
        void ClearBytecode();
        ProgramsComparisonResult Compare(string devicePassword);
        void RepaintWorkspace(ICAModule module);
        /// <summary>
        /// Overloads repaint either for a whole module or for one compilation unit given by its int
        /// number.
        /// </summary>
        void RepaintWorkspace(int compilationUnit);
        void SavePreviousProgram();
        void RestorePreviousProgram();

        int GenerateUnitNumber();
        void UpdateUnitNumber(int readUnitNumber);
        #endregion
    }
}
