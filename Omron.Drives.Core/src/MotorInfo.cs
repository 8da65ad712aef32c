namespace Omron.Drives.Core
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Omron.Drives.Db;

    #endregion Using Directives

    /// <summary>
    /// Information on the motor connected to the drive, found in the catalog's motor data from the
    /// motor name the drive reports.
    /// </summary>
    public class MotorInfo
    {
        #region Fields

        /// <summary>
        /// The device.
        /// </summary>
        private readonly Device device;

        /// <summary>
        /// The series the motor name belongs to.
        /// </summary>
        private string seriesName = string.Empty;

        /// <summary>
        /// The encoder code taken from the motor name.
        /// </summary>
        private string encoderCode = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MotorInfo"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public MotorInfo(Device device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            this.device = device;
            this.MotorName = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the motor name.
        /// </summary>
        public string MotorName { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Finds the motor series (the longest series name the motor name starts with) and, through
        /// the series template, the encoder code: the characters of the motor name at the places where
        /// the template has an 'E'.
        /// </summary>
        /// <param name="motorName">The motor name the drive reports.</param>
        public void InitializeMotorSettings(string motorName)
        {
            this.MotorName = (motorName ?? string.Empty).Trim();
            this.seriesName = string.Empty;
            this.encoderCode = string.Empty;

            DbCore provider = this.device.Provider;
            provider.OpenDatabaseConnection();
            try
            {
                List<string> seriesNames;
                provider.GetMotorInfoSeriesName(out seriesNames);
                this.seriesName = seriesNames.Where(s => s.Length > 0 && this.MotorName.StartsWith(s, StringComparison.Ordinal))
                                             .OrderByDescending(s => s.Length).FirstOrDefault() ?? string.Empty;

                string template;
                string description;
                if (this.seriesName.Length > 0 && provider.GetMotorInfoData(this.seriesName, out template, out description))
                {
                    StringBuilder code = new StringBuilder();
                    for (int i = 0; i < template.Length && i < this.MotorName.Length; i++)
                    {
                        if (template[i] == 'E')
                        {
                            code.Append(this.MotorName[i]);
                        }
                    }

                    this.encoderCode = code.ToString();
                }
            }
            finally
            {
                provider.CloseDatabaseConnection();
            }
        }

        /// <summary>
        /// Gets the encoder resolution (pulses per revolution) of the motor's encoder, the
        /// description of its encoder entry in the motor data.
        /// </summary>
        /// <returns>The resolution, or 0 when the motor or its encoder is unknown.</returns>
        public double GetEncoderResolution()
        {
            double resolution = 0;
            if (this.seriesName.Length == 0 || this.encoderCode.Length == 0)
            {
                return resolution;
            }

            DbCore provider = this.device.Provider;
            provider.OpenDatabaseConnection();
            try
            {
                string description;
                if (provider.GetMotorInformation(this.seriesName, this.encoderCode, MotorDataType.Encoder, out description))
                {
                    double.TryParse(description, NumberStyles.Float, CultureInfo.InvariantCulture, out resolution);
                }
            }
            finally
            {
                provider.CloseDatabaseConnection();
            }

            return resolution;
        }

        #endregion
    }
}
