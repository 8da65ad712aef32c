using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    ///     The class has data model for the parameter value setting.
    /// </summary>
    public class ParameterValueModel
    {
        #region Private Property

        /// <summary>
        /// The list is only filled by the constructors, so it always holds at least one code;
        /// outside code sees it only through the read-only wrapper.
        /// </summary>
        private List<byte> codes = new List<byte>();
        private List<ParameterRestriction> parameterRestrictions = new List<ParameterRestriction>();

        #endregion
        #region Public Property

        /// <summary>
        ///     Gets code collection to be set parameter values.
        /// </summary>
        /// <remarks>
        ///     This property supports single-parameter cases and multilple-parameter
        ///     configurations according to Pr/Fn numbers.
        /// </remarks>
        public ReadOnlyCollection<byte> Codes
        {
            // Each call returns a new read-only wrapper over the same list.
            get { return codes.AsReadOnly(); }
        }

        /// <summary>
        ///     Gets parameter restrictions.
        /// </summary>
        public ReadOnlyCollection<ParameterRestriction> ParameterRestrictions
        {
            get { return parameterRestrictions.AsReadOnly(); }
        }

        /// <summary>
        ///     Gets or sets latest code that has already been set.
        /// </summary>
        public byte LatestCode { get; set; }

        /// <summary>
        ///     Gets description.
        /// </summary>
        public String Description { get; private set; }

        #endregion
        #region Constructor

        /// <summary>
        ///     Constructor.
        /// </summary>
        public ParameterValueModel(byte code, String description,
            List<ParameterRestriction> parameterRestrictions)
        {
            // A single code gets the same treatment as a one-element list, and it also becomes
            // LatestCode.
            this.codes.Add(code);
            this.Description = description;
            this.LatestCode = code;
            // A null restriction list leaves the collection empty and does not throw.
            if (parameterRestrictions != null)
            {
                this.parameterRestrictions.AddRange(parameterRestrictions);
            }
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        public ParameterValueModel(List<byte> codes, String description,
            List<ParameterRestriction> parameterRestrictions)
        {
            if (codes == null)
            {
                throw new ArgumentNullException(
                    "codes", "Parameter code collection is null.");
            }

            // An empty list is rejected because LatestCode is taken from the first code, and
            // First() would throw on an empty list.
            if (codes.Count == 0)
            {
                throw new InvalidOperationException(
                    "There is no parameter code to be set.");
            }

            // The codes are copied in, so later changes to the caller's list are not seen here.
            this.codes.AddRange(codes);
            this.Description = description;
            // For example, codes {5, 7} start with LatestCode 5.
            this.LatestCode = codes.First();
            if (parameterRestrictions != null)
            {
                this.parameterRestrictions.AddRange(parameterRestrictions);
            }
        }

        #endregion
    }
}
