/*
 * A program module: its compilation units, its program number, and the drive program's access code
 * with whether that access is enabled.
 */
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    public interface ICAModule
    {
        ICollection< ICACompilationUnit > Units { get; }

        string DriveProgramAccessCode { get; set; }
        bool DriveProgramAccessEnabled { get; set; }
        int ProgramNumber { get; set; }
    }
}
