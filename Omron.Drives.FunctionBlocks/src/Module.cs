using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Represents one module in a C-Application. The module contains all code for a specific C-Application task. The module needs to be referenced from the parent C-Application using its unique task number.
    /// </summary>
    public class Module : ICAModule
    {
        /// <summary>
        /// A new module starts enabled, with program number 0 and no access code.
        /// </summary>
        private int number = 0;
        private string accessCode = string.Empty;
        private bool isEnabled = true;

        private List<ICACompilationUnit> units = new List<ICACompilationUnit>();

        /// <summary>
        /// Constructor for Module
        /// </summary>
        public Module()
        {
        }

        /// <summary>
        /// Gets the collection of compilation units.
        /// </summary>
        public ICollection<ICACompilationUnit> Units
        {
            get
            {
                return this.units;
            }
        }
    
        /// <summary>
        /// Gets or sets the Drive Program access code used for protecting this module.
        /// Setting a new non-empty access code disables the module; an empty one enables it.
        /// </summary>
        public string DriveProgramAccessCode
        {
            get
            {
                return this.accessCode;
            }

            set
            {
                // Null and empty values are stored as an empty string, which also re-enables the
                // module.
                if (string.IsNullOrEmpty(value))
                {
                    this.accessCode = string.Empty;
                    this.isEnabled = true;
                }
                else
                {
                    // Setting the same code again keeps the current enabled state; only a
                    // different code disables the module.
                    if (!this.accessCode.Equals(value))
                    {
                        this.accessCode = value;
                        this.isEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this module should be enabled or not.
        /// </summary>
        public bool DriveProgramAccessEnabled
        {
            get
            {
                return this.isEnabled;
            }

            // This can re-enable a module that still has an access code.
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                }
            }
        }
    
        /// <summary>
        /// Gets or sets the task number for this module. Or said in other terms which program unit this module represents.
        /// </summary>
        public int ProgramNumber
        {
            get
            {
                return this.number;
            }

            set
            {
                this.number = value;
            }
        }
    }
}
