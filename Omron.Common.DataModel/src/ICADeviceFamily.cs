using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    /// <summary>
    /// A device family: it groups models of one type and series and holds the settings shared by
    /// those models.
    /// </summary>
    public interface ICADeviceFamily
    {
        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        string Code { get; }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        string Caption { get; }

        /// <summary>
        /// Gets the series.
        /// </summary>
        /// <value>The series.</value>
        string Series { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        ICADeviceType Type { get; }

        /// <summary>
        /// Gets the models.
        /// </summary>
        /// <value>The models.</value>
        ICollection<ICADeviceModel> Models { get; }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>The settings.</value>
        ICollection<ICADeviceSetting> Settings { get; }
    }
}
