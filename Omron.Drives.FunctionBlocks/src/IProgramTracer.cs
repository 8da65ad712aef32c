namespace Omron.Drives.FunctionBlocks
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// Defines an interface for objects capable of retrieving program trace information from a drive
    /// </summary>
    public interface IProgramTracer
    {
        /// <summary>
        /// Gets the program status.
        /// </summary>
        /// <param name="parameters">The parameters that should be retrieved.</param>
        /// <returns>One ProgramTrace object for each parameter, in the same order as they were passed in.</returns>
        ICollection<ICAProgramTraceInfo> GetProgramStatus(ICollection<ICAParameter> parameters);
    }
}
