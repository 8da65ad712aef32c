/*
 * Reads one named property of a script parameter into the shared Value property, so that a derived
 * interceptor can report it. The enter and leave hooks are left to subclasses. Assign compares the
 * property name exactly, against upper-case names only. The preprocessor passes the property text
 * from an upper-cased script, or the literal "UNITSFACTOR", so its ASSIGN calls line up with these
 * cases.
 */
using System;

namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Represents a basic script intercepter.
    /// </summary>
    public abstract class BaseScriptInterceptor : IScriptInterceptor
    {
        #region IScriptInterceptor Members

        /// <summary>
        /// Holds the result of the latest Assign call. Derived classes read it right after calling
        /// the base Assign, so it only means something until the next call.
        /// </summary>
        public object Value { get; set; }

        public virtual void Assign(IScriptParameter parameter, string propertyName)
        {
            Value = String.Empty;

            // Matching is case-sensitive: "Value" or "value" falls to the default case and yields
            // an empty string, as does any name not listed.
            switch (propertyName)
            {
                case "VALUE":
                    {
                        Value = parameter.Value;
                        break;
                    }
                case "OLDVALUE":
                    {
                        Value = parameter.OldValue;
                        break;
                    }
                case "MIN":
                    {
                        Value = parameter.Min;
                        break;
                    }
                case "MAX":
                    {
                        Value = parameter.Max;
                        break;
                    }
                case "DEFAULT":
                    {
                        Value = parameter.Default;
                        break;
                    }
                case "ISVALID":
                    {
                        Value = parameter.IsValid;
                        break;
                    }
                case "ENABLED":
                    {
                        Value = parameter.Enabled;
                        break;
                    }
                case "SIGNAL":
                    {
                        Value = parameter.Signal;
                        break;
                    }
                case "HIDDEN":
                    {
                        Value = parameter.Hidden;
                        break;
                    }
                case "PRECISION":
                    {
                        Value = parameter.Precision;
                        break;
                    }
                case "UNITSID":
                    {
                        Value = parameter.UnitsID;
                        break;
                    }
                case "UNITSFACTOR":
                    {
                        // UNITSFACTOR is not read from the parameter but derived as the ratio of
                        // the current value to the old one. For example, Value 20 and OldValue 10
                        // store 2.
                        Value = parameter.Value / parameter.OldValue;
                        break;
                    }
                case "USEDISPLAYSCALE":
                    {
                        Value = parameter.UseDisplayScale;
                        break;
                    }
                case "READONLY":
                    {
                        Value = parameter.ReadOnly;
                        break;
                    }
                default:
                    {
                        Value = String.Empty;
                        break;
                    }
            }
        }

        /// <summary>
        /// The generated rule calls this first, passing the field of the parameter the rule
        /// validates; the leave hook below is called before each END SUB.
        /// </summary>
        public abstract void EnterRule(IScriptParameter parameter);

        public abstract void LeaveRule(IScriptParameter parameter);

        #endregion
    }
}
