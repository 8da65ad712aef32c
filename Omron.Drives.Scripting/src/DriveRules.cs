using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Provides access to the parameter validation rules of a dynamically compiled 
    /// parameter script.
    /// </summary>
    [System.Serializable]
    public class DriveRules
    {
        /// <summary>
        /// Every member access goes through reflection on this object's runtime type, so all field
        /// and method names used below must match public members in the compiled script exactly.
        /// </summary>
        private object instance;

        /// <summary>
        /// Initializes an instance of the DriveRules class with the supplied object instance.
        /// </summary>
        /// <param name="instance">Instance of the DriveRules in script object.</param>
        public DriveRules(object instance)
        {
            // Rejecting null here lets later reflection calls assume a live object; the repeated
            // null checks in other members can only fail if this field is reset after
            // construction.
            if (instance == null)
            {
                throw new System.ArgumentNullException("instance", "instance cannot be null.");
            }

            this.instance = instance;
        }

        /// <summary>
        /// A list of rule names that can be called by Omron.Drives.BaseClasses to put the script
        /// engine into a known state.
        /// </summary>
        public enum DriveRulesNames
        {
            /// <summary>
            /// The name of a parameter rule set slot that needs to be called at startup of the
            /// parameter manager.
            /// </summary>
            STARTUP = 0,

            /// <summary>
            /// The name of a parameter rule set slot that needs to be called when the parameter
            /// manager does a factory reset.
            /// </summary>
            RESETTODEFAULTS,

            /// <summary>
            /// No rule set slot: initializing it calls no rule.
            /// </summary>
            None
        }

        /// <summary>
        /// Gets or sets the parameter script interceptor.
        /// </summary>
        public IScriptInterceptor Interceptor
        {
            get
            {
                // GetField with no binding flags finds only public instance or static fields, so a
                // private __INTERCEPTOR in the script is treated as absent.
                var interceptorField = instance.GetType().GetField("__INTERCEPTOR");
                if (interceptorField == null)
                {   
                    // This isn't fatal.  This means that there is no interceptor 
                    //   magic in the script or that the magic has been defined incorrectly.  
                    //   The script can operate without an interceptor, but will lose 
                    //   some functionality.
                    return null;
                }

                // The "as" cast returns null rather than throwing when the field holds some other
                // type, so callers cannot tell a wrong type from an unset field.
                return interceptorField.GetValue(instance) as IScriptInterceptor;
            }
            set
            {
                var interceptorField = instance.GetType().GetField("__INTERCEPTOR");
                // Assigning when the field is missing is silently ignored; check ExistsInterceptor
                // first when the assignment must take effect.
                if (interceptorField != null)
                {
                    interceptorField.SetValue(instance, value);
                }
            }
        }

        /// <summary>
        /// Returns true if the __INTERCEPTOR variable exists in the compiled parameter script.
        /// </summary>
        public bool ExistsInterceptor
        {
            get
            {
                var interceptorField = instance.GetType().GetField("__INTERCEPTOR");
                return interceptorField != null;
            }
        }

        /// <summary>
        /// Returns the parameter with the supplied index from the script.
        /// </summary>
        /// <param name="index">Parameter index.
        /// This should be the CIP number in the format address.number, e.g. "1.11".</param>
        /// <returns>Parameter.</returns>
        public IScriptParameter GetParameter(string index)
        {
            if (index == null)
            {
                throw new System.ArgumentNullException("index", "index cannot be null.");
            }

            // The field name is "m_" plus the converted index, so an index of "1.11" must convert
            // to the same identifier the script generator used.
            var fieldName = "m_" + ScriptHelper.ConvertIndexName(index);
            var field = instance.GetType().GetField(fieldName);
            // When no field with that name exists, field is null and this line throws
            // NullReferenceException rather than returning null.
            return field.GetValue(instance) as IScriptParameter;
        }

        /// <summary>
        /// Sets the mananger classes for access in the script object.
        /// </summary>
        /// <remarks>
        /// The m_ParameterManager parameter is the ScriptManager property of the IScriptManager
        /// interface which is implemented by ParameterManager.  Therefore the end result is 
        /// that an IScriptManager object of type ParameterManager is set and can be used in the
        /// script for doing factory resets.
        /// </remarks>
        /// <param name="manager">Reference to the parameter manager that needs to be set
        /// in the classes.</param>
        public void SetDriveRulesManagers(IScriptManager manager)
        {
            if (manager == null)
            {
                throw new System.ArgumentNullException("manager", "parameter cannot be null.");
            }

            if (instance == null)
            {
                throw new System.InvalidOperationException("The 'instance' cannot be null.");
            }

            string fieldName = "m_ParameterManager";
            // The script must declare a public m_ParameterManager field; if it does not, field is
            // null and SetValue throws NullReferenceException.
            var field = instance.GetType().GetField(fieldName);
            field.SetValue(instance, manager);
        }

        /// <summary>
        /// Calls a parameter validation rule script.  The script is within the parameter
        /// rule execution engine object.
        /// </summary>
        /// <param name="index">Parameter index.
        /// This should be the CIP number in the format address.number, e.g. "1.11".</param>
        public void Validate(string index)
        {
            if (index == null)
            {
                throw new System.ArgumentNullException("index", "index cannot be null.");
            }

            // Each parameter's rule is a public parameterless method named "VALIDATE_" plus the
            // converted index; Call throws ArgumentException if the script lacks it.
            var indexName = ScriptHelper.ConvertIndexName(index);
            Call("VALIDATE_" + indexName);
        }

        /// <summary>
        /// Initializes the a rule in the parameter script.
        /// </summary>
        /// <param name="rule">The rule to execute.</param>
        public void InitializeRule(DriveRulesNames rule)
        {
            if (instance == null)
            {
                throw new System.InvalidOperationException("The 'instance' cannot be null.");
            }

            string methodName = null;

            // Methods are matched by substring, not exact name, and the first match in GetMethods
            // order wins; that order is unspecified, so two methods containing "STARTUP" make the
            // choice unpredictable.
            MethodInfo[] methods = instance.GetType().GetMethods();
            foreach (MethodInfo meth in methods)
            {
                // Enum ToString yields the member name, so the search text is "STARTUP" or
                // "RESETTODEFAULTS".
                if (meth.Name.Contains(rule.ToString()))
                {
                    methodName = meth.Name;
                    break;
                }
            }

            if (methodName != null)
            {
                Call(methodName);
            }
            else
            {
                // A missing rule is only traced, not thrown, so scripts without startup or reset
                // rules still load.
                Trace.TraceWarning(string.Format(
                    CultureInfo.InvariantCulture, 
                    "Rule {0} not found.",
                    rule.ToString()));
            }
        }

        /// <summary>
        /// Initializes the stubs in the parameter script.
        /// </summary>
        public void Initialize()
        {
            if (instance == null)
            {
                throw new System.InvalidOperationException("The 'instance' cannot be null.");
            }

            // The reset rule runs before the startup rule, so anything the startup rule reads
            // already reflects the reset state.
            InitializeRule(DriveRulesNames.RESETTODEFAULTS);
            InitializeRule(DriveRulesNames.STARTUP);
        }

        /// <summary>
        /// Sets a parameter in dynamic parameter script object.
        /// </summary>
        /// <param name="parameter">The parameter to set.</param>
        protected internal void SetParameter(IScriptParameter parameter)
        {
            if (parameter == null)
            {
                throw new System.ArgumentNullException("parameter", "parameter cannot be null.");
            }

            if (instance == null)
            {
                throw new System.InvalidOperationException("The 'instance' cannot be null.");
            }

            // Uses the same "m_" naming as GetParameter, so a parameter set here is what
            // GetParameter returns for the same index.
            var fieldName = "m_" + ScriptHelper.ConvertIndexName(parameter.Index);
            var field = instance.GetType().GetField(fieldName);
            field.SetValue(instance, parameter);
        }

        private void Call(string subRoutine)
        {
            if (string.IsNullOrEmpty(subRoutine))
            {
                throw new System.ArgumentException("subRoutine has to have a value.", "subRoutine");
            }

            if (instance == null)
            {
                throw new System.InvalidOperationException("The 'instance' cannot be null.");
            }

            // GetMethod(string) throws AmbiguousMatchException when the script has overloads with
            // this name.
            var methodInfo = instance.GetType().GetMethod(subRoutine);
            if (methodInfo == null)
            {
                throw new System.ArgumentException(
                    "Sub Routine " + subRoutine + " does not exist in validation rules.");
            }

            // Rules are invoked with an empty argument array, so every rule method must take no
            // parameters.
            object[] parameters = new object[0];
            try
            {
                methodInfo.Invoke(instance, parameters);
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps exceptions from the script in TargetInvocationException; the
                // inner exception is logged and rethrown so callers see the script's own error.
                Trace.TraceError(ex.InnerException.Message + ": " + 
                    System.Environment.NewLine + 
                    ex.InnerException.StackTrace);
                // Rethrowing the inner exception this way restarts its stack trace, which is why
                // the original trace is written to the log first.
                throw ex.InnerException;
            }
        }
    }
}
