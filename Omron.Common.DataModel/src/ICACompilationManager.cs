using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    public interface ICACompilationManager
    {
        #region Properties

        /// <summary>
        /// The program language that the reserved words and the compilation apply to.
        /// </summary>
        LanguageSupported ProgramLanguage { get; set; }

        /// <summary>
        /// Gets the compilation errors.
        /// </summary>
        /// <value>The errors.</value>
        ICollection<ICACompilationResult> Errors { get; }

        /// <summary>
        /// Gets the reserved words.
        /// </summary>
        /// <value>The reserved words.</value>
        ICollection<ReservedWord> ReservedWords { get; }

        /// <summary>
        /// Gets the specials words.
        /// </summary>
        /// <value>The specials words.</value>
        ICollection<ReservedWord> SpecialsWords { get; }

        /// <summary>
        /// Gets the code completion implementations.
        /// </summary>
        /// <value>The code completion implementations.</value>
        IDictionary<string, string> CodeCompletionImplementations { get; }

        /// <summary>
        /// Gets the drive programming access code.
        /// </summary>
        /// <value>The drive programming access code.</value>
        string DriveProgrammingAccessCode { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Tells whether a source line opens a new compilation unit; use it to split source text
        /// into units before compiling.
        /// </summary>
        bool IsStartCompilationUnitLine(string line);

        /// <summary>
        /// Decompiles flowchart program at first level of the flowchart program.
        /// </summary>
        /// <param name="unit">The unit to be decompiled.</param>
        /// <param name="module">The module.</param>
        /// <returns>The program unit.</returns>
        /// <remarks>
        /// Decompiles address images of unit into flowchart elements.
        /// </remarks>
        ICAProgramUnit Decompile(ICAProgramUnit unit, ICAModule module);

        /// <summary>
        /// Gets the list of labels at flowchart program.
        /// </summary>
        /// <param name="unit">The program unit.</param>
        /// <returns>The list of labels.</returns>
        ICollection<string> GetListOfLabels(ICAProgramUnit unit);

        /// <summary>
        /// Compiles the specified unit.
        /// </summary>
        /// <param name="unit">The unit to compile.</param>
        /// <param name="module">The module.</param>
        /// <param name="firstBlockNumber">The first block number.</param>
        /// <param name="currentBlockNumber">The current block number.</param>
        /// <returns>A list of compiled image blocks.</returns>
        ICollection<ICACompilationResult> Compile(ICAProgramUnit unit, ICAModule module, int firstBlockNumber, out int currentBlockNumber);

        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();

        /// <summary>
        /// This method has been developed to meet the needs of the FLXdrive IDE project and is not 
        /// applicable to other devices. It therefore belongs only to this device.
        /// </summary>
        bool ValidateChecksum(byte[] code);

        /// <summary>
        /// Runs checks over a whole module before compiling its units and returns any errors it
        /// finds. Compile receives the first block number and returns the next free block number
        /// through currentBlockNumber, so numbering carries on from one unit to the next.
        /// </summary>
        ICollection<ICACompilationResult> PreProcess(ICAModule module);

        #endregion
    }
}
