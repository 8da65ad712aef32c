using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Transfer Class for communication between the Parameter Setup and Parameter Editor UserControls
    /// </summary>
    public class IOSignalFunctionModel
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="signalName"></param>
        /// <param name="symbol"></param>
        /// <param name="normallyOpenCode"></param>
        /// <param name="normallyCloseCode"></param>
        /// <param name="isDisabling">To quickly identify disable signal</param>
        public IOSignalFunctionModel(string signalName, string symbol, byte? normallyOpenCode, byte? normallyCloseCode, bool isDisabling)
        {
            this.Initialize(signalName, symbol, normallyOpenCode, normallyCloseCode, false, false, false, false, SignalLogic.NA, false, new List<int>(), isDisabling);
        }

        /// <summary>
        /// constructor
        /// </summary>
        public IOSignalFunctionModel(
            string signalName,
            string symbol,
            byte? normallyOpenCode,
            byte? normallyCloseCode,
            bool canMultiSignalAllocation,
            bool mustBeSetInAllControlMode,
            bool requiredSamePinAndLogicInMultipleControlMode,
            SignalLogic fixedLogic,
            IEnumerable<int> restrictedSignalIndexes)
        {
            // NeedsFixedLogic is derived as true whenever fixedLogic is not NA.
            // HasSignalIndexRestriction is true whenever restrictedSignalIndexes is not null, even
            // if the list is empty. IsDisabling is always false in this overload.
            this.Initialize(signalName, symbol, normallyOpenCode, normallyCloseCode, canMultiSignalAllocation, mustBeSetInAllControlMode, requiredSamePinAndLogicInMultipleControlMode, (fixedLogic != SignalLogic.NA), fixedLogic, (restrictedSignalIndexes != null), restrictedSignalIndexes, false);
        }

        /// <summary>
        /// signal name
        /// </summary>
        public string SignalName { get; private set; }

        /// <summary>
        /// symbol
        /// </summary>
        public string Symbol { get; private set; }

        /// <summary>
        /// normally open code
        /// </summary>
        public byte? NormallyOpenCode { get; private set; }

        /// <summary>
        /// normally close code
        /// </summary>
        public byte? NormallyCloseCode { get; private set; }

        /// <summary>
        /// can signal multi-allocation
        /// </summary>
        public bool CanMultiSignalAllocation { get; private set; }

        /// <summary>
        /// need to set fixed logic
        /// </summary>
        public bool NeedsFixedLogic { get; private set; }

        /// <summary>
        /// signal logic
        /// </summary>
        public SignalLogic FixedLogic { get; private set; }

        /// <summary>
        /// need to restrict signal index
        /// </summary>
        public bool HasSignalIndexRestriction { get; private set; }

        /// <summary>
        /// The constructor fills this once. Callers only see a read-only wrapper, so the list
        /// cannot change after construction.
        /// </summary>
        private List<int> restrictedSignalIndexes_internal = new List<int>();

        /// <summary>
        /// Restricted signal indexes
        /// </summary>
        public ReadOnlyCollection<int> RestricedSignalIndexes
        {
            get
            {
                return restrictedSignalIndexes_internal.AsReadOnly();
            }
        }

        /// <summary>
        /// Signal Input/Output Function must be set in all Control Mode
        /// </summary>
        public bool MustBeSetInAllControlMode { get; private set; }

        /// <summary>
        /// If Signal Input/Output Function is set in different Control Mode, it must has same settings
        /// </summary>
        public bool RequiredSamePinAndLogicInMultipleControlMode { get; private set; }

        /// <summary>
        /// To quickly identify disable signal
        /// </summary>
        public bool IsDisabling { get; private set; }

        private void Initialize(
            string signalName,
            string symbol,
            byte? normallyOpenCode,
            byte? normallyCloseCode,
            bool canMultiSignalAllocation,
            bool mustBeSetInAllControlMode,
            bool requiredSamePinAndLogicInMultipleControlMode,
            bool needsFixedLogic,
            SignalLogic fixedLogic,
            bool needsFixedSignal,
            IEnumerable<int> restrictedSignalIndexes,
            bool isDisabling)
        {
            this.SignalName = signalName;
            this.Symbol = symbol;
            this.NormallyOpenCode = normallyOpenCode;
            this.NormallyCloseCode = normallyCloseCode;
            this.CanMultiSignalAllocation = canMultiSignalAllocation;
            this.NeedsFixedLogic = needsFixedLogic;
            this.FixedLogic = fixedLogic;
            // HasSignalIndexRestriction comes from needsFixedSignal, not from whether any indexes
            // were given, so a restriction can be flagged while holding no indexes.
            this.HasSignalIndexRestriction = needsFixedSignal;

            // A null list leaves the list empty instead of throwing.
            if (restrictedSignalIndexes != null)
            {
                this.restrictedSignalIndexes_internal.AddRange(restrictedSignalIndexes);
            }

            this.MustBeSetInAllControlMode = mustBeSetInAllControlMode;
            this.RequiredSamePinAndLogicInMultipleControlMode = requiredSamePinAndLogicInMultipleControlMode;
            this.IsDisabling = isDisabling;
        }
    }
}
