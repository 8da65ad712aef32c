using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// The Program Unit for a Drive Program. 
    /// This particular program unit contains blocks that Inverters can perform, as opposed to 
    /// Sequences in PLC FBs, that contain operations that PLCs perform.
    /// </summary>
    public class ProgramUnit : ICAProgramUnit
    {
        /// <summary>
        /// A value that represents that a UnitNumber has not been assigned yet.
        /// </summary>
        public const int NotAssignedUnitNumber = 0;

        #region Members
        private int unitNumber;
        private ICABlock entryPoint = null;
        private string name;
        private bool subroutine;
        private int taskUnitNumber;
        private List<ICABlock> blocks = new List<ICABlock>();
        #endregion

        #region Constructors
        public ProgramUnit()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The live list is returned, and the code generators sort it in place through it.
        /// </summary>
        public ICollection<ICABlock> Blocks
        {
            get { return blocks; }
        }

        public ICABlock EntryPoint
        {
            get
            {
                return entryPoint;
            }
            set
            {
                entryPoint = value;
            }
        }

        public int UnitNumber
        {
            get
            {
                return unitNumber;
            }
            set
            {
                unitNumber = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool IsSubroutine
        {
            get
            {
                return subroutine;
            }
            set
            {
                subroutine = value;
            }
        }

        /// <summary>
        /// Returns the stored parent number only for subroutines; main units always report
        /// NotAssignedUnitNumber (0), even after a value has been set.
        /// </summary>
        public int ParentUnitNumber
        {
            get
            {
                if (IsSubroutine)
                {
                    return taskUnitNumber;
                }
                return NotAssignedUnitNumber;
            }
            set
            {
                taskUnitNumber = value;
            }
        }
        #endregion
    }
}
