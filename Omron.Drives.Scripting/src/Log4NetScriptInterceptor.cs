/*
 * Writes each interceptor event as an Info entry through the LogforNet singleton, prefixed by the
 * indent text that singleton returns for assign, enter and leave. Assign lets the base class fill
 * Value first, so the logged line shows the property just read, such as "P1.VALUE := 5".
 */
using System;
using Omron.Drives.BaseClasses;


namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Represents a script intercepter logging the calls to the specified trace listener.
    /// </summary>
    public class Log4NetScriptInterceptor : BaseScriptInterceptor
    {   
        #region IScriptInterceptor Members

        public override void Assign(IScriptParameter parameter, string propertyName)
        {
            base.Assign(parameter, propertyName);              
            LogforNet.Instance.Log(DateTime.Now, LogLevel.Info, LogforNet.Instance.AssignRuleIndent() + parameter.Index + "." + propertyName + " := " + Value, null);                         
        }

        public override void EnterRule(IScriptParameter parameter)
        {
            // Enter and leave lines both show the parameter's Value and Default at that moment, so
            // comparing the pair shows what the rule changed.
            LogforNet.Instance.Log(DateTime.Now, LogLevel.Info, LogforNet.Instance.EnterRuleIndent() + "Enter Rule " + parameter.Index + "(Value:" + parameter.Value + " Default:" + parameter.Default + ")", null);
        }

        public override void LeaveRule(IScriptParameter parameter)
        {
            LogforNet.Instance.Log(DateTime.Now, LogLevel.Info, LogforNet.Instance.LeaveRuleIndent() + "Leave Rule " + parameter.Index + "(Value:" + parameter.Value + " Default:" + parameter.Default + ")", null);
        }

        #endregion
    }
}
