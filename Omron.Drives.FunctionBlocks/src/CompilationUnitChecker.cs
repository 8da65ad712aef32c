#region Using Directives


#endregion

namespace Omron.Drives.FunctionBlocks
{
	/// <summary>
	/// Compilation Unit Checker, used to verify that a TEST could be solved
	/// </summary>
	public struct CompilationUnitChecker
	{
        #region Fields

        /// <summary>
        /// Unit sequence number
        /// </summary>
        public int UnitNumber;
		/// <summary>
		/// Parent Unit sequence number
		/// </summary>
		public int ParentUnitNumber;
		/// <summary>
		/// Unit Sequence number produced by the renumbering
		/// </summary>
		public int NewUnitNumber;
		/// <summary>
		/// Parent Unit Sequence number produced by the renumbering
		/// </summary>
		public int NewParentUnitNumber;
        /// <summary>
        /// True if an unsolved error was detected
        /// </summary>
        public bool ErrorDetectedNotSolved;

        #endregion

        #region Constructors

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="unitNumber">Unit sequence number</param>
		/// <param name="parentUnitNumber">Parent Unit sequence number</param>
		public CompilationUnitChecker(int unitNumber, int parentUnitNumber)
		{
			// Old and new numbers start equal, so HasChanged is false until SetNewUnitNumbers
			// gives a different pair.
			UnitNumber = unitNumber;
			ParentUnitNumber = parentUnitNumber;

			NewUnitNumber = unitNumber;
			NewParentUnitNumber = parentUnitNumber;
            ErrorDetectedNotSolved = false;
		}

        #endregion

        #region Public Methods

        /// <summary>
		/// Set the new sequence numbers
		/// </summary>
		/// <param name="unitNumber">Unit sequence number</param>
		/// <param name="parentUnitNumber">Parent Unit sequence number</param>
		public void SetNewUnitNumbers(int unitNumber, int parentUnitNumber)
		{
			// Only the New fields change; the original numbers stay fixed as the baseline for
			// HasChanged.
			NewUnitNumber = unitNumber;
			NewParentUnitNumber = parentUnitNumber;
		}

		/// <summary>
		/// Return true of the checker has been changed by <c>SetNewUnitNumbers</c>
		/// </summary>
		public bool HasChanged()
		{
			// True when either number differs, e.g. unit 3 under parent 1 renumbered to unit 4
			// under parent 1.
			return UnitNumber != NewUnitNumber || ParentUnitNumber != NewParentUnitNumber;
		}

        #endregion
    }
}
