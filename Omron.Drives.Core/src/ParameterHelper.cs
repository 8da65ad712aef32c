using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Looks parameters up by their roles.
    /// </summary>
    public static class ParameterHelper
    {
        #region Public methods

        /// <summary>
        /// Finds the parameters that have the given role, in the order of the collection.
        /// </summary>
        /// <typeparam name="T">The element type of the collection.</typeparam>
        /// <param name="role">The role.</param>
        /// <param name="parameters">The parameters to look in.</param>
        /// <returns>The matching parameters; empty when none matches.</returns>
        public static List<Parameter> FindParametersByRole<T>(string role, IEnumerable<T> parameters) where T : ICAParameter
        {
            if (role == null)
            {
                throw new ArgumentNullException("role", "Argument 'role' cannot be null.");
            }

            if (parameters == null)
            {
                throw new ArgumentNullException("parameters", "Argument 'parameters' cannot be null.");
            }

            return parameters.OfType<Parameter>().Where(p => p.Roles != null && p.Roles.Contains(role)).ToList();
        }

        /// <summary>
        /// Finds the first parameter that has the given role.
        /// </summary>
        /// <typeparam name="T">The element type of the collection.</typeparam>
        /// <param name="role">The role.</param>
        /// <param name="parameters">The parameters to look in.</param>
        /// <returns>The parameter, or null when none has the role.</returns>
        public static Parameter FindParameterByRole<T>(string role, IEnumerable<T> parameters) where T : ICAParameter
        {
            return FindParametersByRole(role, parameters).FirstOrDefault();
        }

        /// <summary>
        /// Removes from the list every parameter that has the given role.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <param name="parameters">The list to change.</param>
        public static void RemoveParametersByRole(string role, ref List<IParameter> parameters)
        {
            if (parameters != null)
            {
                parameters.RemoveAll(p => p.Roles != null && p.Roles.Contains(role));
            }
        }

        /// <summary>
        /// Removes the function block code parameters (role FBCODE): they hold the drive program, which
        /// the drive programming functions read and write, and are no parameters for the user. Their device
        /// keeps them in its function block code; no drive rules are built for them, so they are written without
        /// validation.
        /// </summary>
        /// <param name="parameters">The parameters of the device, by index.</param>
        public static void RemoveFBParameters(IDictionary<string, ICAParameter> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters", "Argument 'parameters' cannot be null.");
            }

            foreach (string index in parameters.Where(p => p.Value.Roles != null && p.Value.Roles.Contains(ParameterRoleConstants.FunctionBlockCode)).Select(p => p.Key).ToList())
            {
                ((Device)parameters[index].Device).FunctionBlockCode.Add((Parameter)parameters[index]);
                ((Parameter)parameters[index]).ParameterDataManager.ExecuteValidationRules = false;
                parameters.Remove(index);
            }
        }

        #endregion
    }
}
