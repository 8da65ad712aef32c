namespace Omron.Drives.Scripting
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Encapsulates the method needed to map compiler errors to offsets.
    /// </summary>
    internal class ErrorProcessor
    {
        /// <summary>
        /// Additional variables and functions to take into account when matching error lines.
        /// </summary>
        private Dictionary<string, string> names;

        /// <summary>
        /// Errors that fall outside every parameter's segment are attributed to this placeholder
        /// parameter with index "GLOBAL".
        /// </summary>
        private readonly IScriptParameter GlobalParameter = new LocalScriptParameter("GLOBAL");

        /// <summary>
        /// Maps the parameter to location of validation portion in the parameter script.
        /// </summary>
        private readonly Dictionary<IScriptParameter, CodePosition> parameterMap = new Dictionary<IScriptParameter, CodePosition>();

        /// <summary>
        /// Gets the parameter map for the parameter script.
        /// </summary>
        public Dictionary<IScriptParameter, CodePosition> ParameterMap
        {
            get { return this.parameterMap; }
        }

        /// <summary>
        /// Gets or sets the additional names which can be referenced within the current
        /// script.  This includes the common variables and their type.
        /// </summary>
        public Dictionary<string, string> Names
        {
            get { return this.names; }
            set { this.names = value; }
        }

        /// <summary>
        /// Gets or sets the script to use for error processing.
        /// </summary>
        public string Script
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the offset after the common script part is inserted.
        /// </summary>
        public CodePosition Offset { get; set; }

        /// <summary>
        /// Maps a compiler error to the location in a parameter script.
        /// </summary>
        /// <param name="error">A compiler error reported by the code provider.</param>
        /// <returns>An error which will associate to the error in the parameter script.</returns>
        public ScriptCompilerError ProcessCompilerError(CompilerError error)
        {
            if (error == null)
            {
                throw new System.ArgumentNullException("error", "error cannot be null.");
            }

            ScriptCompilerError ret = new ScriptCompilerError();
            ret.ErrorNumber = error.ErrorNumber;
            ret.IsWarning = error.IsWarning;
            ret.InternalLine = error.Line;

            int errorLine = 0;

            // The scan assumes ParameterMap enumerates segments in ascending line order;
            // Dictionary does not guarantee this, so entries must be added in script order and
            // never removed.
            if (this.ParameterMap.Any())
            {
                var firstElement = this.ParameterMap.First();
                foreach (var parameterMapEntry in this.ParameterMap)
                {
                    // Converts the compiler's line in the combined source to a line in the
                    // parameter script; for example, error line 120 with Offset.Line 20 gives 100.
                    errorLine = error.Line - this.Offset.Line;

                    // The error belongs to the previous segment when it lies at or after that
                    // segment's start and before the current one; the resulting line is relative
                    // to the segment start.
                    if (errorLine >= firstElement.Value.Line && errorLine < parameterMapEntry.Value.Line)
                    {
                        ret.Line = errorLine - firstElement.Value.Line;
                        ret.Parameter = firstElement.Key;
                        break;
                    }
                    else
                    {
                        firstElement = parameterMapEntry;
                    }
                }

                // After the loop the last segment has no upper bound; an error on its very first
                // line is excluded by the strict comparison and falls through to GLOBAL.
                if (ret.Parameter == null && errorLine > firstElement.Value.Line)
                {
                    ret.Line = errorLine - firstElement.Value.Line;
                    ret.Parameter = firstElement.Key;
                }
            }

            if (ret.Parameter == null)
            {
                ret.Parameter = this.GlobalParameter;
            }

            switch (error.ErrorNumber)
            {
                case "BC30198":
                    // For some reason the error is one too low.
                    ret.Line += 1;
                    break;
            }

            // The names map rewrites internal identifiers in the compiler text into names the
            // script author knows; it must be set beforehand or the foreach throws.
            ret.ErrorText += error.ErrorText;
            foreach (var name in this.Names)
            {
                ret.ErrorText = ret.ErrorText.Replace(name.Key, name.Value);
            }

            return ret;
        }

        /// <summary>
        /// Removes parameters with errors from the script.
        /// </summary>
        /// <param name="error">Error to remove.</param>
        /// <param name="script">Script to remove error from.</param>
        /// <returns>True on success.</returns>
        public bool RemoveErrorMethod(ScriptCompilerError error, ref string script)
        {
            var errorSegment = (from pm in this.ParameterMap
                                where pm.Key.Index == error.Parameter.Index
                                select pm.Value).FirstOrDefault();

            // CodePosition is a class, so FirstOrDefault returns null when no segment matches the
            // error's parameter index.
            if (errorSegment == null)
            {
                return false;
            }

            string errorIndex = ScriptHelper.ConvertIndexName(error.Parameter.Index);
            // The failing rule is replaced by an empty sub with the same name, so the script still
            // compiles and Validate can still call it.
            var newMethod = "SUB VALIDATE_" + errorIndex + System.Environment.NewLine +
                    "END SUB" + System.Environment.NewLine;

            var firstPostion = errorSegment.StartPosition + this.Offset.StartPosition;

            if (firstPostion < 0 || firstPostion > script.Length)
            {
                return false;
            }

            // The removed range is taken from the segment's own start and end; the script offset
            // shifts only where it begins.
            script = script.Remove(firstPostion, errorSegment.EndPosition - errorSegment.StartPosition);
            script = script.Insert(firstPostion, newMethod);

            // A positive shift means the script shrank; for example, removing 200 characters and
            // inserting 40 gives 160, which is then subtracted from the offset.
            var offsetShift = errorSegment.EndPosition - errorSegment.StartPosition - newMethod.Length;

            var nextSegmentLines = from pm in this.ParameterMap
                                   where pm.Value.Line > errorSegment.Line
                                   select pm.Value.Line;

            // Removing the last segment returns false even though the script has already been
            // changed, because no following segment gives a line count to shift by.
            if (!nextSegmentLines.Any())
            {
                return false;
            }

            var nextSegmentLine = nextSegmentLines.Min();

            // The empty stub takes two lines, so the offset drops by the segment's line count
            // minus two; a segment of 10 lines moves later lines up by 8.
            var valueLineShift = nextSegmentLine - errorSegment.Line - 2;

            // The Offset object is changed in place, so any other holder of the same CodePosition
            // sees the new values.
            this.Offset.StartPosition -= offsetShift;
            this.Offset.Line -= valueLineShift;

            return true;
        }
    }
}
