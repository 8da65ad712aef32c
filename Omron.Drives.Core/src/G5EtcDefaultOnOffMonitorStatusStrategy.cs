using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Drives;
using Omron.Drives.Core;
using Omron.Drives.BaseClasses;
using Omron.Drives.Comm;
using Omron.Common.Resources;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Instances of this class represents a object that reads status
    /// parameter on the drive and converts it to bollean values for
    /// On/Off type monitor values.
    /// </summary>
    internal class G5EtcDefaultOnOffMonitorStatusStrategy : IMonitorStrategy
    {
        #region Fields

        /// <summary>
        /// The name of the category the monitor values
        /// belongs to.
        /// </summary>
        private string statusCategoryName;

        /// <summary>
        /// The status data parameter which will be read for
        /// reading the status from the drive.
        /// </summary>
        private Parameter statusDataParameter;

        #endregion

        #region CTOR

        /// <summary>
        /// Initializes a new instance of the
        /// G5EtcDefaultOnOffMonitorStatusStrategy class.
        /// </summary>
        /// <param name="device">The device that will
        /// be performing the operations.</param>
        /// <param name="context">The CA Mointor context of the
        /// monitor values which belongs to this strategy.</param>
        /// <param name="statusCategoryName">The name of the category
        /// the monitor values belongs to.</param>
        public G5EtcDefaultOnOffMonitorStatusStrategy(ICoreDevice device,
            ICAMonitorContext context,
            string statusCategoryName)
        {
            // Fields are assigned before Initialize runs, because Initialize reads Device, the
            // category name and Context.
            this.Device = device;
            this.statusCategoryName = statusCategoryName;
            // The cast requires the context to be a MonitorContext; any other ICAMonitorContext
            // throws InvalidCastException here.
            this.Context = (MonitorContext)context;
            this.Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the monitor context which this startegy
        /// instance is created for.
        /// </summary>
        protected MonitorContext Context
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of paramteres whose 
        /// roles match the current monitor context's
        /// role.
        /// </summary>
        protected List<Parameter> ContextParameters
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the device this strategy object uses
        /// to performs operations.
        /// </summary>
        protected ICoreDevice Device
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status data parameter which
        /// used for reading the status from the drive.
        /// </summary>
        protected Parameter StatusDataParameter
        {
            get
            {
                return this.statusDataParameter;
            }
            set
            {
                this.statusDataParameter = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the status parameter and converts the
        /// corresponding parameter values to on/off type
        /// values. Eg. M-ON = 1.
        /// </summary>
        public virtual void ReadStatus()
        {
            // When the device is offline nothing is read and every monitor value keeps its
            // previous value.
            if (this.Device.IsOnline)
            {
                this.Device.CommManager.ReadParameter(this.StatusDataParameter);
                // The drive value is widened to long so that it can be masked against masks of up
                // to 64 bits.
                var statusValue = Convert.ToInt64(this.StatusDataParameter.DriveValue);
                foreach (var param in this.ContextParameters)
                {
                    // Properties are matched to parameters by description text, so one parameter
                    // can drive several properties and a property with no match is never updated.
                    var propShown = this.Context.Properties
                                        .Where(pr => pr.Description == param.ShortDescription);
                    foreach (var p in propShown)
                    {
                        // MaskAddress is parsed as hex without a prefix. For example, "0010" gives
                        // mask 16, so a status of 0x0013 sets the value to 1. A mask that is not
                        // valid hex throws FormatException.
                        var mask = long.Parse(param.Address.MaskAddress, System.Globalization.NumberStyles.AllowHexSpecifier);
                        (p as MonitorProperty).Value = (statusValue & mask) > 0 ? 1 : 0;
                    }
                }
            }
        }

        /// <summary>
        /// Performs initialization operations for the strategy
        /// instance.
        /// </summary>
        protected virtual void Initialize()
        {
            // An unknown category name makes Enum.Parse throw ArgumentException. The match ignores
            // case.
            var roleName = this.GetParameterRoleFromCategory(this.statusCategoryName);
            this.StatusDataParameter = ParameterHelper.FindParameterByRole(roleName,
                                            this.Device.Parameters.Values);
            // A missing status parameter fails at construction, so ReadStatus never runs with a
            // null status parameter.
            if (this.StatusDataParameter == null)
            {
                throw new InvalidOperationException(string.Format("Cannot find parameter with role '{0}'", roleName));
            }

            // The context parameters are found once here, so parameters added to the device later
            // are not picked up.
            this.ContextParameters = ParameterHelper.FindParametersByRole(this.Context.Role,
                                                        this.Device.Parameters.Values);
        }

        /// <summary>
        /// Gets the parameter role matching the 
        /// given category.
        /// </summary>
        /// <param name="categoryName">The category
        /// name whose role to get.</param>
        /// <returns>The parameter role which matches the
        /// given category.</returns>
        private string GetParameterRoleFromCategory(string categoryName)
        {
            // The value is parsed without case sensitivity, so "digitalinputs" and "DIGITALINPUTS"
            // map to the same category.
            var category = (G5Constants.G5StatusCategories)(Enum.Parse(typeof(G5Constants.G5StatusCategories), categoryName, true));
            var role = string.Empty;
            switch (category)
            {
                // Digital inputs and digital outputs share one status parameter and are told apart
                // only by their masks.
                case G5Constants.G5StatusCategories.DIGITALINPUTS:
                case G5Constants.G5StatusCategories.DIGITALOUTPUTS:
                    role = "DIGITALIO_MONITOR";
                    break;
                case G5Constants.G5StatusCategories.PHYSICALOUTPUTSIGNAL:
                    role = "PHYSICALOUTPUTSIGNAL_MONITOR";
                    break;
                case G5Constants.G5StatusCategories.ROTATION_HINDERING:
                    role = "ROTATION_HINDERING_MONITOR";
                    break;
                case G5Constants.G5StatusCategories.WARNINGDATA:
                    role = "WARNINGDATA_R";
                    break;
                case G5Constants.G5StatusCategories.STATUSWORD:
                    role = "STATUSWORD_MONITOR";
                    break;
                case G5Constants.G5StatusCategories.STATUSWORD1:
                    role = "STATUSWORD1_MONITOR";
                    break;
                // An empty role means FindParameterByRole gets an empty role for any other
                // category.
                default:
                    role = string.Empty;
                    break;
            }

            return role;
        }

        #endregion
    }
}
