using Omron.Common.DataModel;
namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// The SignalLogicAllocation is used to store
    /// the signals logic, and the parameters which 
    /// changing, used in the Detail window of 
    /// BasicSettingControl.
    /// </summary>
    public class SignalLogicAllocation
    {
        /// <summary>
        /// No argument is checked; a null symbol or logic change is stored as given and index may
        /// be negative.
        /// </summary>
        public SignalLogicAllocation(
            string symbol,
            int index,
            SignalLogic logic,
            string logicChange)
        {
            Symbol = symbol;
            Index = index;
            Logic = logic;
            LogicChange = logicChange;
        }

        /// <summary>
        /// The symbol
        /// </summary>
        public string Symbol
        {
            get;
            // Set only in the constructor, so an allocation never changes after it is built.
            private set;
        }

        /// <summary>
        /// The index
        /// </summary>
        public int Index
        {
            get;
            private set;
        }

        /// <summary>
        /// The logic
        /// </summary>
        public SignalLogic Logic
        {
            get;
            private set;
        }

        /// <summary>
        /// The parameter
        /// </summary>
        public string LogicChange
        {
            // Holds the parameter text that changes this signal's logic.
            get;
            private set;
        }
    }
}
