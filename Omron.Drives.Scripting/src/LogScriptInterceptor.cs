/*
 * Writes interceptor events to System.Diagnostics.Trace. EnterRule raises the indent level and
 * LeaveRule lowers it, so lines from a called rule appear one level deeper than the rule that
 * called it.
 */
using System;
using System.Diagnostics;

namespace Omron.Drives.Scripting
{
    /// <summary>
    /// Represents a script intercepter logging the calls to the specified trace listener.
    /// </summary>
    public class LogScriptInterceptor : BaseScriptInterceptor
    {
        #region IScriptInterceptor Members

        public override void Assign(IScriptParameter parameter, string propertyName)
        {
            base.Assign(parameter, propertyName);

            // The indent is undone right after the line, so an assignment prints one level deeper
            // than its rule's enter line without changing the level.
            Trace.Indent();
            Trace.WriteLine(parameter.Index + "." + propertyName + " := " + Value);
            Trace.Unindent();
        }

        public override void EnterRule(IScriptParameter parameter)
        {
            // The level stays raised until the matching LeaveRule. An enter with no leave leaves
            // all later trace output indented.
            Trace.Indent();
            Trace.WriteLine("Enter Rule " + parameter.Index + "(Value:" + parameter.Value + " Default:" + parameter.Default + ")");
        }

        public override void LeaveRule(IScriptParameter parameter)
        {
            Trace.WriteLine("Leave Rule " + parameter.Index + "(Value:" + parameter.Value + " Default:" + parameter.Default + ")");
            Trace.Unindent();
        }

        #endregion
    }
}
