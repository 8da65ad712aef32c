using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Represents an option value/caption type entity.
    /// </summary>
    [Serializable]
    public class Option : ICAOption
    {
        #region Fields

        /// <summary>
        /// The value of the option.
        /// </summary>
        private int value;

        /// <summary>
        /// The caption of the option.
        /// </summary>
        private string caption;

        /// <summary>
        /// The option order of the option.
        /// </summary>
        private int optionorder;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Option class.
        /// </summary>
        /// <param name="value">option value.</param>
        /// <param name="caption">option caption.</param>
        /// <param name="optionOrder">option order.</param>
        public Option(int value, string caption, int optionOrder)
        {
            // The value and the order are fixed at construction; only the caption can change
            // afterwards.
            this.value = value;
            this.caption = caption;
            this.optionorder = optionOrder;
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Gets the option value.
        /// </summary>
        public int Value
        {
            // This number identifies the option and is the part ToString puts first.
            get { return this.value; }
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption
        {
            get { return this.caption; }
            // Setting the caption does not change Value or OptionOrder.
            set { this.caption = value; }
        }

        #region ICAOption implementation

        /// <summary>
        /// Gets the option order.
        /// </summary>
        public int OptionOrder
        {
            // OptionOrder is kept apart from Value, so options can be listed in an order that does
            // not follow their values.
            get { return this.optionorder; }
        }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Returns a string that contains the value and caption of an instance of 
        /// Option
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example output is "3: Caption". A null caption gives "3: ".
            return this.Value.ToString() + ": " + this.Caption;
        }
        #endregion
    }
}
