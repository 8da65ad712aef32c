namespace Omron.Drives.FunctionBlocks.TextEditor
{
    using System.Collections.Generic;
    using Omron.Common.DataModel;

    /// <summary>
    /// Represents a text compilation unit
    /// </summary>
    public class TextCompilationUnit : ICATextCompilationUnit
    {
        #region private fields

        /// <summary>
        /// Source text of this unit; every constructor sets it to empty rather than null unless a
        /// code argument is given.
        /// </summary>
        private string code;

        private string language;

        /// <summary>
        /// The blocks of the code
        /// </summary>
        private List<ICABlock> blocks;

        /// <summary>
        /// Number of this unit; ParentUnitNumber points to the unit it belongs to.
        /// </summary>
        private int unitNumber;

        private bool subroutine;

        private int parentUnitNumber;

        /// <summary>
        /// The entry point block
        /// </summary>
        private ICABlock entryBlock;

        private string name;

        #endregion private fields

        #region Construction

        /// <summary>
        /// Initializes a new instance of the TextCompilationUnit class.
        /// </summary>
        public TextCompilationUnit()
        {
            // Strings start empty, not null, so callers can read them without null checks.
            this.code = string.Empty;
            this.language = string.Empty;
            this.name = string.Empty;
            // The block list is created once here and never replaced; Blocks hands out this same
            // list, so callers add and remove blocks directly on it.
            this.blocks = new List<ICABlock>();
        }

        /// <summary>
        /// Initializes a new instance of the TextCompilationUnit class.
        /// </summary>
        /// <param name="unitNumber">Unit number</param>
        /// <param name="parentUnitNumber">Parent unit number</param>
        public TextCompilationUnit(int unitNumber, int parentUnitNumber)
        {
            // Same defaults as the parameterless constructor, plus the unit numbering.
            this.code = string.Empty;
            this.language = string.Empty;
            this.name = string.Empty;
            this.blocks = new List<ICABlock>();
            this.unitNumber = unitNumber;
            this.parentUnitNumber = parentUnitNumber;
        }

        /// <summary>
        /// Initializes a new instance of the TextCompilationUnit class.
        /// </summary>
        /// <param name="unitNumber">Unit number</param>
        /// <param name="parentUnitNumber">Parent unit number</param>
        /// <param name="code">Code of the text compilation unit</param>
        public TextCompilationUnit(int unitNumber, int parentUnitNumber, string code)
        {
            // Code is stored as given and may be null if the caller passes null.
            this.code = code;
            this.language = string.Empty;
            this.name = string.Empty;
            this.blocks = new List<ICABlock>();
            this.unitNumber = unitNumber;
            this.parentUnitNumber = parentUnitNumber;
        }

        /// <summary>
        /// Initializes a new instance of the TextCompilationUnit class.
        /// </summary>
        /// <param name="unitNumber">Unit number</param>
        /// <param name="parentUnitNumber">Parent unit number</param>
        /// <param name="code">Code of the text compilation unit</param>
        /// <param name="language">Programming language used</param>
        /// <param name="name">Name of this text compilation unit node</param>
        /// <param name="subroutine">Is this a subroutine.</param>
        public TextCompilationUnit(int unitNumber, int parentUnitNumber, string code, string language, string name, bool subroutine)
        {
          // The only constructor that sets language, name and the subroutine flag; the others
          // leave them empty or false.
          this.code = code;
          this.language = language;
          this.name = name;
          this.blocks = new List<ICABlock>();
          this.unitNumber = unitNumber;
          this.parentUnitNumber = parentUnitNumber;
          this.subroutine = subroutine;
        }

        #endregion Construction

        #region ICATextCompilationUnit Members

        /// <summary>
        /// Gets or sets the code of the compilation unit.
        /// </summary>
        public string Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        /// <summary>
        /// Gets or sets the programming language.
        /// </summary>
        public string Language
        {
            get
            {
                return this.language;
            }

            set
            {
                this.language = value;
            }
        }

        /// <summary>
        /// Gets the blocks of the code.
        /// </summary>
        public System.Collections.Generic.ICollection<ICABlock> Blocks
        {
            // Returns the live internal list, not a copy, so changes through this collection
            // change the unit.
            get
            {
                return this.blocks;
            }
        }

        /// <summary>
        /// Gets or sets the entry point of the program.
        /// </summary>
        public ICABlock EntryPoint
        {
            // Stays null until a caller sets it; no constructor assigns an entry block.
            get
            {
                return this.entryBlock;
            }

            set
            {
                this.entryBlock = value;
            }
        }

        /// <summary>
        /// Gets or sets the unitnumber.
        /// </summary>
        public int UnitNumber
        {
            get
            {
                return unitNumber;
            }
            set
            {
                this.unitNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of this node.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether this is a Subroutine.
        /// </summary>
        public bool IsSubroutine
        {
          get
          {
            return subroutine;
          }
          set
          {
            this.subroutine = value;
          }
        }

        /// <summary>
        /// Gets or sets the parent unit number.
        /// </summary>
        public int ParentUnitNumber
        {
          get
          {
            return parentUnitNumber;
          }
          set
          {
            parentUnitNumber = value;
          }
        }
        #endregion ICATextCompilationUnit Members
    }
}
