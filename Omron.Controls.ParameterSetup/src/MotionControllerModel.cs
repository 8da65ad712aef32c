using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// A motion controller the drive can be used with, and the parameter values it fixes.
    /// </summary>
    public class MotionControllerModel
    {
        private List<ParameterRestriction> parameterRestrictions = new List<ParameterRestriction>();

        /// <summary>
        /// Initializes a new instance of the MotionControllerModel class.
        /// </summary>
        /// <param name="id">The identifier kept between wizard runs.</param>
        /// <param name="name">The name shown in the list.</param>
        /// <param name="parameterRestrictions">The restrictions the controller brings, or null.</param>
        public MotionControllerModel(string id, string name, List<ParameterRestriction> parameterRestrictions)
        {
            this.Id = id;
            this.Name = name;
            if (parameterRestrictions != null)
            {
                this.parameterRestrictions.AddRange(parameterRestrictions);
            }
        }

        /// <summary>
        /// Gets the identifier kept between wizard runs.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the name shown in the list.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the restrictions the controller brings.
        /// </summary>
        public ReadOnlyCollection<ParameterRestriction> ParameterRestrictions
        {
            get { return this.parameterRestrictions.AsReadOnly(); }
        }
    }
}
