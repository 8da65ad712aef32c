/*
 * Serves monitor categories for a device, each identified by a role name. GetMonitorContext
 * returns the context already registered in the device's MonitorManager for a category. Otherwise
 * it builds one from the parameters with that role and registers it, so the build runs once per
 * category. StartMonitor enables a category only after it has been registered, while StopMonitor
 * disables it without checking. Subclasses such as EncoderManager override
 * InitializeMonitorContext and the start and stop methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.BaseClasses;

namespace Omron.Drives.Core
{
    class StatusManager : ICAStatusManager
    {
        #region Private members

        private Device device;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new StatusManger class using the supplied device and from the input       
        /// </summary>
        public StatusManager(Device device, ICollection<string> listRoles)
        {
            this.device = device;
            // The roles are copied, so later changes to the caller's collection do not affect the
            // supported categories.
            this.SupportedMonitorCategories = new List<string>(listRoles).ToList();
        }
        #endregion
        #region ICAStatusManager Members

        public ICollection<string> SupportedMonitorCategories
        {
            get;
            set;
        }

        public virtual void StartMonitor(string statusCategoryName)
        {
            this.EnableMonitorCategory(statusCategoryName);
        }

        public virtual void StopMonitor(string statusCategoryName)
        {
            this.DisableMonitorCategory(statusCategoryName);
        }

        public ICAMonitorContext GetMonitorContext(string statusCategoryName)
        {
            ICAMonitorContext context = null;
            // Reuse keeps one context per category in the MonitorManager; because
            // InitializeMonitorContext is virtual, a subclass decides how a new one is built.
            if (this.device.MonitorManager.MonitorItemExists(statusCategoryName))
            {
                context = this.device.MonitorManager.GetMonitorContext(statusCategoryName);
            }
            else
            {
                MonitorContextItem item = new MonitorContextItem(this.InitializeMonitorContext(statusCategoryName));
                context = item.Context;

                this.device.MonitorManager.AddMonitorItem(statusCategoryName, item);
            }

            return context;
        }

        /// <summary>
        /// Initializes the monitor based on role. Returns the monitor context.
        /// </summary>
        protected virtual ICAMonitorContext InitializeMonitorContext(string role)
        {
            List<Parameter> parameters = ParameterHelper.FindParametersByRole(role, this.device.Parameters.Values);

            // Adds one property per parameter carrying the role, with description, index and
            // format copied from the parameter.
            MonitorContext context = new MonitorContext();
            context.Role = role;
            context.ContextType = MonitorContext.MonitorContextType.Status;

            string lastUnit = String.Empty;
            // sort parameters to aviod mixing them up as the index is a string
            parameters.Sort();
            foreach (Parameter parameter in parameters)
            {
                MonitorProperty prop = new MonitorProperty();
                prop.Description = parameter.ShortDescription;
                prop.Index = parameter.Index;
                prop.FieldType = parameter.Format;
                if (parameter.Unit != lastUnit)
                {
                    prop.Options = parameter.Unit;
                }
                else
                {
                    prop.Options = String.Empty;
                }
                context.Properties.Add(prop);
            }
            return context;
        }

        #endregion        

        #region Private methods

        private void EnableMonitorCategory(string statusCategoryName)
        {
            // Calling StartMonitor before GetMonitorContext has registered the category does
            // nothing.
            if (this.device.MonitorManager.MonitorItemExists(statusCategoryName))
            {
                this.device.MonitorManager.EnableDisableMonitorContext(statusCategoryName, true);
            }
        }

        private void DisableMonitorCategory(string statusCategoryName)
        {
            // Disables the category without checking that it is registered.
            this.device.MonitorManager.EnableDisableMonitorContext(statusCategoryName, false);
        }
        #endregion
    }
}
